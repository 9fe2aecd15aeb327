/*
 * Fills Years from the list passed under RosterYears, marking each year whose Year equals that of
 * the year passed under SelectedYear. With no list given, Years stays empty. Picking a year,
 * through a command enabled only while CanNavigate holds, closes the popup and returns the year
 * under the same SelectedYear key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Common;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Menu.Popups
{
    /// <summary>
    /// Lists the years it is given (RosterYears), marks the one given as SelectedYear, and returns
    /// the year picked under SelectedYear.
    /// </summary>
    public class SelectYearPopupViewModel : BasePopupViewModel
    {
        private List<RosterYearModel> _years = new List<RosterYearModel>();
        private IAsyncCommand<RosterYearModel> _selectYearCommand;

        public SelectYearPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public List<RosterYearModel> Years
        {
            get => _years;
            set => SetProperty(ref _years, value);
        }

        public IAsyncCommand<RosterYearModel> SelectYearCommand => _selectYearCommand ??= new AsyncCommand<RosterYearModel>(
            SelectYearAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.RosterYears, out IEnumerable<RosterYearModel> years))
            {
                // With no SelectedYear given, selected stays null and no year is marked.
                parameters.TryGetValue(NavigationParameterKeys.SelectedYear, out RosterYearModel selected);
                var list = years.ToList();
                // Matching is by Year value, not by reference, so a different instance holding the
                // same year still marks its row.
                list.ForEach(x => x.IsSelected = selected != null && x.Year == selected.Year);
                Years = list;
            }
        }

        private Task SelectYearAsync(RosterYearModel year)
        {
            // The pick is returned as given, including null.
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.SelectedYear, year } });
        }
    }
}
