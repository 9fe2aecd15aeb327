/*
 * Binds the generic period picker to RosterMonthModel, matching the preselected month by its Month
 * value. It exposes the list and the command under month names for the view.
 */
using System.Collections.Generic;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// The roster's month picker: the months given (RosterMonths), the one given (SelectedMonth)
    /// marked; the month picked comes back as SelectedMonth.
    /// </summary>
    public class SelectRosterMonthPopupViewModel : SelectRosterPeriodPopupViewModel<RosterMonthModel>
    {
        /// <summary>
        /// Only Month is compared, so the first month in the list with the same Month as the
        /// preselected one is the one marked and scrolled to.
        /// </summary>
        public SelectRosterMonthPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService, NavigationParameterKeys.RosterMonths, NavigationParameterKeys.SelectedMonth,
                (month, selected) => month.Month == selected.Month)
        {
            // Months only mirrors Periods, so each change to Periods is re-announced as Months for
            // bindings that use the month name.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(Periods))
                {
                    RaisePropertyChanged(nameof(Months));
                }
            };
        }

        public IAsyncCommand<RosterMonthModel> SelectMonthCommand => SelectCommand;

        public List<RosterMonthModel> Months => Periods;

        protected override void Mark(RosterMonthModel period, bool selected) => period.IsSelected = selected;
    }
}
