/*
 * Shows the units from the roster view model received on navigation and records the one tapped. A
 * selection first marks the unit on that RosterUnits object, then stores it through the team
 * roster filter service. The popup then closes with UnitChanged set, so the caller can reload.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Roster.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Roster.Models.Unit;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster.Popups
{
    /// <summary>
    /// The units whose team roster the person may see (the roster's RosterUnits). The unit picked
    /// is kept for the next time, and the roster is told to load its team (UnitChanged).
    /// </summary>
    public class TeamRosterUnitsPopupViewModel : BasePopupViewModel
    {
        private readonly ITeamRosterFilterService _teamRosterFilterService;
        private RosterUnits _rosterUnits;

        public TeamRosterUnitsPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            ITeamRosterFilterService teamRosterFilterService)
            : base(popupNavigationService, localizationService)
        {
            _teamRosterFilterService = teamRosterFilterService;
            SelectFilterCommand = new AsyncCommand<RosterUnitPosting>(SelectAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand<RosterUnitPosting> SelectFilterCommand { get; }

        public RosterUnits RosterUnits
        {
            get => _rosterUnits;
            set => SetProperty(ref _rosterUnits, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Without a roster view model, RosterUnits is null and the list is empty.
            RosterUnits = parameters.GetValue<IRosterViewModel>(NavigationParameterKeys.RosterViewModel)?.RosterUnits;
        }

        private async Task SelectAsync(RosterUnitPosting unit)
        {
            // When RosterUnits is null, the in-memory marking is skipped, but the unit is still
            // stored and UnitChanged is still returned.
            RosterUnits?.SelectUnit(unit);
            await _teamRosterFilterService.SelectUnitPostingAsync(unit);
            // Closing comes last, after both updates have finished, so the choice is already
            // stored by the time the caller sees UnitChanged.
            await CloseAsync(new NavigationParameters { { NavigationParameterKeys.UnitChanged, true } });
        }
    }
}
