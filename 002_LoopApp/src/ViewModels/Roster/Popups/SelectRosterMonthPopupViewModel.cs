using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// The roster's month picker: lists the months given (RosterMonths) with the given one
    /// (SelectedMonth) marked and scrolled to, and hands back the month picked as SelectedMonth.
    /// </summary>
    public class SelectRosterMonthPopupViewModel : BasePopupViewModel, ICollectionViewAware
    {
        private List<RosterMonthModel> _months = new List<RosterMonthModel>();

        public SelectRosterMonthPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
            SelectMonthCommand = new AsyncCommand<RosterMonthModel>(
                month => CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedMonth, month } }),
                _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public ICollectionViewContainer CollectionViewContainer { get; set; }

        public IAsyncCommand<RosterMonthModel> SelectMonthCommand { get; }

        public List<RosterMonthModel> Months
        {
            get => _months;
            set => SetProperty(ref _months, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (!parameters.TryGetValue(NavigationParameterKeys.RosterMonths, out IEnumerable<RosterMonthModel> months))
            {
                return;
            }

            parameters.TryGetValue(NavigationParameterKeys.SelectedMonth, out RosterMonthModel selected);
            Months = months.ToList();
            var current = Months.FirstOrDefault(x => selected != null && x.Month == selected.Month);
            Months.ForEach(x => x.IsSelected = x == current);
            if (current != null)
            {
                CollectionViewContainer?.View?.ScrollTo(current);
            }
        }
    }
}
