/*
 * Lists the options of one team roster filter and records the one tapped. The filters view model
 * and the filter both arrive as navigation parameters. On selection, the filter's SelectedOption
 * is set first and only then is the filters view model called, so it sees the new choice. The
 * popup then closes with no result parameters.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Roster.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Team;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// The options of one team roster filter (SelectedTeamRosterFilter): the options left by the
    /// filters chosen before, else all. The option picked becomes the filter's selection and the
    /// filters screen (TeamRosterFiltersViewModel) narrows the filters that hang on it.
    /// </summary>
    public class TeamRosterFilterOptionsPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// This is held only to be called back after a selection. If it is null, the choice is
        /// stored on the filter alone.
        /// </summary>
        private ITeamFiltersViewModel _filtersViewModel;
        private TeamRosterFilter _filter;
        private IEnumerable<TeamRosterFilterItem> _options = Enumerable.Empty<TeamRosterFilterItem>();

        public TeamRosterFilterOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
            SelectFilterOptionCommand = new AsyncCommand<TeamRosterFilterItem>(SelectAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand<TeamRosterFilterItem> SelectFilterOptionCommand { get; }

        public string Title => _filter?.Title;

        public IEnumerable<TeamRosterFilterItem> Options
        {
            get => _options;
            set => SetProperty(ref _options, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            _filtersViewModel = parameters.GetValue<ITeamFiltersViewModel>(NavigationParameterKeys.TeamRosterFiltersViewModel);
            _filter = parameters.GetValue<TeamRosterFilter>(NavigationParameterKeys.SelectedTeamRosterFilter);
            // FilteredOptions is used over Options whenever it is not null, even if it is empty.
            // With no filter, the list is empty.
            Options = _filter?.FilteredOptions ?? _filter?.Options ?? Enumerable.Empty<TeamRosterFilterItem>();
            // Title reads _filter, so it has to be announced by hand after the filter arrives.
            RaisePropertyChanged(nameof(Title));
        }

        private async Task SelectAsync(TeamRosterFilterItem option)
        {
            if (_filter != null)
            {
                _filter.SelectedOption = option;
                if (_filtersViewModel != null)
                {
                    await _filtersViewModel.FilterOptionSelectedAsync(_filter);
                }
            }

            // The popup closes in every case, including when no filter or no filters view model
            // was passed.
            await CloseAsync(null);
        }
    }
}
