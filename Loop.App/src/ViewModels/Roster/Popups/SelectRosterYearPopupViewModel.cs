/*
 * Binds the generic period picker to RosterYearModel, matching the preselected year by its Year
 * value. It exposes the list and the command under year names for the view.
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
    /// The roster's year picker: the years given (RosterYears), the one given (SelectedYear)
    /// marked; the year picked comes back as SelectedYear.
    /// </summary>
    public class SelectRosterYearPopupViewModel : SelectRosterPeriodPopupViewModel<RosterYearModel>
    {
        /// <summary>
        /// Only Year is compared, so the first year in the list with the same Year as the
        /// preselected one is the one marked and scrolled to.
        /// </summary>
        public SelectRosterYearPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService, NavigationParameterKeys.RosterYears, NavigationParameterKeys.SelectedYear,
                (year, selected) => year.Year == selected.Year)
        {
            // Years only mirrors Periods, so each change to Periods is re-announced as Years for
            // bindings that use the year name.
            PropertyChanged += (sender, args) =>
            {
                if (args.PropertyName == nameof(Periods))
                {
                    RaisePropertyChanged(nameof(Years));
                }
            };
        }

        public IAsyncCommand<RosterYearModel> SelectYearCommand => SelectCommand;

        public List<RosterYearModel> Years => Periods;

        protected override void Mark(RosterYearModel period, bool selected) => period.IsSelected = selected;
    }
}
