/*
 * Drives a team roster filter settings screen that gets a roster view model from its navigation
 * parameters and writes its results back into that view model. On a fresh arrival it copies the
 * customer code and unit name for display. It then takes the filters already on the roster's team
 * data, or asks the filter service when there are none; if there is no team data at all, it shows
 * an error popup instead. Selecting a filter opens an options popup that is handed this view
 * model. Apply saves the settings, and Clear restores the defaults. Both then reapply the filters
 * to the roster, refresh its grouped teams and empty flag, and close the modal; Cancel only closes
 * it.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Roster.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.App.Mvvm;

namespace Loop.App.ViewModels.Roster
{
    public class TeamRosterSettingsViewModel : BaseViewModel, ITeamFiltersViewModel
    {
        /// <summary>
        /// Set only on a New navigation. Clear, Apply and FilterOptionSelectedAsync dereference it
        /// and its TeamRosters, so they rely on that arrival having found team data.
        /// </summary>
        private IRosterViewModel _rosterViewModel;
        private string _customer;
        private string _selectedUnitPosting;
        private TeamRosterFiltersModel _teamRosterFilters;
        private IAsyncCommand _cancelCommand;
        private IAsyncCommand _applyFilterSettingsCommand;
        private IAsyncCommand _clearFilterCommand;
        private IAsyncCommand<TeamRosterFilter> _selectFilterCommand;
        private readonly ITeamRosterFilterService _teamFilterService;
        private readonly IPopupNavigationService _popupNavigationService;

        public TeamRosterSettingsViewModel(
            INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ITeamRosterFilterService teamFilterService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _teamFilterService = teamFilterService;
            _popupNavigationService = popupNavigationService;
        }

        public string Customer
        {
            get => _customer;
            set => SetProperty(ref _customer, value);
        }

        public string SelectedUnitPosting
        {
            get => _selectedUnitPosting;
            set => SetProperty(ref _selectedUnitPosting, value);
        }

        public TeamRosterFiltersModel TeamRosterFilters
        {
            get => _teamRosterFilters;
            set => SetProperty(ref _teamRosterFilters, value);
        }

        /// <summary>
        /// Clear and Cancel are gated on CanNavigate, which each sets to false while it runs, so a
        /// repeated tap during the back navigation is refused. ObservesProperty makes the command
        /// re-evaluate when CanNavigate changes.
        /// </summary>
        public IAsyncCommand ClearFilterCommand =>
            _clearFilterCommand ??= new AsyncCommand(
                async () => { await ClearAsync(); },
                () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand CancelCommand =>
            _cancelCommand ??= new AsyncCommand(
                async () => { await CancelAsync(); },
                () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Apply and filter selection are gated on IsBusy instead, so while either runs, neither
        /// can start again.
        /// </summary>
        public IAsyncCommand ApplyFilterSettingsCommand =>
            _applyFilterSettingsCommand ??= new AsyncCommand(
                async () => { await ApplyFilterSettingsAsync(); },
                () => !IsBusy).ObservesProperty(() => IsBusy);

        public IAsyncCommand<TeamRosterFilter> SelectFilterCommand =>
            _selectFilterCommand ??= new AsyncCommand<TeamRosterFilter>(
                async (arg) => { await SelectFilterAsync(arg); },
                (arg) => !IsBusy).ObservesProperty(() => IsBusy);

        /// <summary>
        /// Declared async void because it overrides a void navigation hook, so callers cannot await
        /// its popup or back navigation.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a New navigation reloads state. Coming back to this page in another mode keeps
            // the filters edited so far.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _rosterViewModel = parameters.GetValue<IRosterViewModel>(NavigationParameterKeys.RosterViewModel);
                Customer = _rosterViewModel.SelectedCustomer?.Code;
                SelectedUnitPosting = _rosterViewModel.RosterUnits?.SelectedUnitPosting?.UnitName;

                // With no team data, the method returns right after the popup, so
                // TeamRosterFilters is not loaded.
                if (_rosterViewModel.TeamRosters == null)
                {
                    await ShowErrorPopupAsync();
                    return;
                }

                // Filters already attached to the roster take precedence, so reopening the screen
                // shows the last applied state. Saved settings from the service are used only when
                // those filters are null.
                TeamRosterFilters = _rosterViewModel.TeamRosters?.Filters ?? await _teamFilterService.GetFilterSettingsAsync();
            }

            // Checked in every navigation mode, so any arrival that carries ShouldNavigateBack set
            // to true also leaves this page. That is the same flag the error popup is given below.
            if (parameters.TryGetValue(NavigationParameterKeys.ShouldNavigateBack, out bool navigateBack))
            {
                if (navigateBack)
                {
                    await NavigationService.GoBackAsync();
                }
            }
        }

        /// <summary>
        /// Rebuilds the option lists from the current rosters and resets each to its default.
        /// Choosing a location type rebuilds the locations, an activity category both benchmarks and types; other filter types change
        /// nothing.
        /// </summary>
        public Task FilterOptionSelectedAsync(TeamRosterFilter filter)
        {
            if (filter.Type == TeamRosterFilterType.LocationType)
            {
                TeamRosterFilters.Locations.FilteredOptions = _teamFilterService.GetLocationFilteredOptions(_rosterViewModel.TeamRosters);
                TeamRosterFilters.Locations.SetDefaultOption();
            }
            else if (filter.Type == TeamRosterFilterType.ActivityCategory)
            {
                // Both lists are recomputed from the full rosters passed to the service, and each
                // is reset after it is rebuilt.
                TeamRosterFilters.ActivityBenchmarks.FilteredOptions = _teamFilterService.GetActivityBenchmarkFilteredOptions(_rosterViewModel.TeamRosters);
                TeamRosterFilters.ActivityBenchmarks.SetDefaultOption();

                TeamRosterFilters.ActivityTypes.FilteredOptions = _teamFilterService.GetActivityTypeFilteredOptions(_rosterViewModel.TeamRosters);
                TeamRosterFilters.ActivityTypes.SetDefaultOption();
            }

            return Task.CompletedTask;
        }

        private async Task SelectFilterAsync(TeamRosterFilter model)
        {
            IsBusy = true;

            // The options popup receives this instance together with the filter that was tapped.
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.TeamRosterFiltersViewModel, this },
                { NavigationParameterKeys.SelectedTeamRosterFilter, model }
            };

            await _popupNavigationService.NavigateAsync(NavigationRoutes.TeamRosterFilterOptionsPopup, parameters);

            // IsBusy stays true until the popup navigation call returns.
            IsBusy = false;
        }

        private async Task ClearAsync()
        {
            CanNavigate = false;

            // Defaults are restored into the same model object the screen is bound to, and that
            // object is then attached to the roster. Unlike Apply, this path makes no call to
            // SaveFilterSettingsAsync.
            await _teamFilterService.RestoreDefaultSettingsAsync(TeamRosterFilters);
            _rosterViewModel.TeamRosters.Filters = TeamRosterFilters;
            // Order matters: the filters are attached before ApplyFilters runs, and Teams is read
            // after it, so the grouped members reflect the new filters.
            _teamFilterService.ApplyFilters(_rosterViewModel.TeamRosters);
            _rosterViewModel.Teams = _rosterViewModel.TeamRosters.GroupedTeamRosterMembers;
            // A null team collection and one with zero groups both count as an empty roster.
            _rosterViewModel.IsTeamRosterEmpty = _rosterViewModel.Teams == null ||
                                                 !_rosterViewModel.Teams.Any();
            await NavigationService.GoBackAsync(useModalNavigation: true);

            CanNavigate = true;
        }

        private async Task CancelAsync()
        {
            CanNavigate = false;

            await NavigationService.GoBackAsync(useModalNavigation: true);

            CanNavigate = true;
        }

        private async Task ApplyFilterSettingsAsync()
        {
            IsBusy = true;

            // Settings are saved before the roster is updated. A later visit whose roster has no
            // filters loads them through GetFilterSettingsAsync.
            await _teamFilterService.SaveFilterSettingsAsync(TeamRosterFilters);

            _rosterViewModel.TeamRosters.Filters = TeamRosterFilters;
            _teamFilterService.ApplyFilters(_rosterViewModel.TeamRosters);
            _rosterViewModel.Teams = _rosterViewModel.TeamRosters.GroupedTeamRosterMembers;

            _rosterViewModel.IsTeamRosterEmpty = _rosterViewModel.Teams == null ||
                                                 !_rosterViewModel.Teams.Any();

            // IsBusy is released only after the modal has been closed.
            await NavigationService.GoBackAsync(useModalNavigation: true);

            IsBusy = false;
        }

        /// <summary>
        /// Shows the localized "CannotDownloadData" message and hands the popup a
        /// ShouldNavigateBack flag set to true.
        /// </summary>
        private async Task ShowErrorPopupAsync()
        {
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.Message, LocalizationService.Translate("CannotDownloadData") },
                { NavigationParameterKeys.ShouldNavigateBack, true }
            };

            await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, parameters);
        }
    }
}
