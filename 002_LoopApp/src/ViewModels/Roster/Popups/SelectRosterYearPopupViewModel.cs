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
    /// The roster's year picker: lists the years given (RosterYears) with the given one
    /// (SelectedYear) marked and scrolled to, and hands back the year picked as SelectedYear.
    /// </summary>
    public class SelectRosterYearPopupViewModel : BasePopupViewModel, ICollectionViewAware
    {
        private List<RosterYearModel> _years = new List<RosterYearModel>();

        public SelectRosterYearPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
            SelectYearCommand = new AsyncCommand<RosterYearModel>(
                year => CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedYear, year } }),
                _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public ICollectionViewContainer CollectionViewContainer { get; set; }

        public IAsyncCommand<RosterYearModel> SelectYearCommand { get; }

        public List<RosterYearModel> Years
        {
            get => _years;
            set => SetProperty(ref _years, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (!parameters.TryGetValue(NavigationParameterKeys.RosterYears, out IEnumerable<RosterYearModel> years))
            {
                return;
            }

            parameters.TryGetValue(NavigationParameterKeys.SelectedYear, out RosterYearModel selected);
            Years = years.ToList();
            var current = Years.FirstOrDefault(x => selected != null && x.Year == selected.Year);
            Years.ForEach(x => x.IsSelected = x == current);
            if (current != null)
            {
                CollectionViewContainer?.View?.ScrollTo(current);
            }
        }
    }
}
