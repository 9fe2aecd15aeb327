using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Leave;
using Loop.App.ViewModels.RequestDuty;
using Loop.App.ViewModels.Roster;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Core.Navigation;
using Loop.Tests.Framework;
using Loop.Tests.Presentation;
using Xunit;
using static Loop.Tests.Auth.AuthHost;
using PresentationKeys = Loop.Presentation.NavigationParameterKeys;

namespace Loop.Tests.Roster
{
    /// <summary>
    /// The roster tab (personal and team rosters, settings and balances), leave and
    /// request duty, over the API stand-in's sample account.
    /// </summary>
    [Collection(nameof(PresentationApp))]
    public class RosterTests
    {
        private static async Task<(RosterApp App, RosterViewModel Roster)> OpenRosterAsync()
        {
            var app = await RosterApp.StartAsync();
            var roster = await app.OpenAsync<RosterViewModel>(NavigationRoutes.Roster);
            await UntilAsync(() => roster.CalendarMonth != null && !roster.IsBusy);
            return (app, roster);
        }

        [Fact]
        public async Task PersonalRosterShowsTheMonthsDutiesAndADayOpensItsWeek()
        {
            var (app, roster) = await OpenRosterAsync();

            var today = roster.CalendarMonth.GetDayForDate(DateTime.Today);
            var early = Assert.Single(today.PersonalRosterItems.AssignedDuties);
            Assert.Equal("Early", early.ShiftName);
            Assert.Equal(DateTime.Today.AddHours(7.5), early.StartDate);

            var week = await app.RunToAsync<RosterWeekViewModel>(roster.DaySelectedCommand, today);
            await UntilAsync(() => !week.IsBusy);
            Assert.Same(today, week.CalendarDay);
        }

        [Fact]
        public async Task SettingsAppliedFilterTheRoster()
        {
            var (app, roster) = await OpenRosterAsync();

            var settings = await app.RunToAsync<PersonalRosterSettingsViewModel>(roster.FilterCalendarCommand);
            await UntilAsync(() => settings.ShowCancelledDuties);
            settings.PersonalRosterFilterSettings.ShowCancelledDuties = !roster.PersonalRosterFilterSettings.ShowCancelledDuties;
            await app.RunToAsync<RosterViewModel>(settings.ApplyFilterSettingsCommand);

            Assert.Equal(settings.PersonalRosterFilterSettings.ShowCancelledDuties, roster.PersonalRosterFilterSettings.ShowCancelledDuties);
        }

        [Fact]
        public async Task BalancesShowTheSessionPeriodsOfTheMonth()
        {
            var (app, roster) = await OpenRosterAsync();

            await app.RunToAsync<RecordingViewModel>(roster.ShowBalancesCommand);

            Assert.True(app.Recorded.ContainsKey(PresentationKeys.SessionBalances));
        }

        [Fact]
        public async Task TeamRosterShowsTheUnitsTeamAndItsFilters()
        {
            var (app, roster) = await OpenRosterAsync();

            roster.SelectedTab = (int)RosterTab.Teams;
            await UntilAsync(() => roster.TeamRosterInitialized);
            Assert.NotEmpty(roster.Teams);

            var filters = await app.RunToAsync<TeamRosterSettingsViewModel>(roster.TeamFilterCommand);
            Assert.NotNull(filters.TeamRosterFilters);
        }

        [Fact]
        public async Task LeaveShowsTheEntitlements()
        {
            var app = await RosterApp.StartAsync();

            var leave = await app.OpenAsync<LeaveLandingSectionViewModel>(NavigationRoutes.LeaveLandingSection);
            await UntilAsync(() => leave.Entitlements?.Any() == true);
        }

        [Fact]
        public async Task LeaveEndingBeforeItStartsIsAnsweredAsAWrongTime()
        {
            var app = await RosterApp.StartAsync();
            var request = await app.OpenAsync<RequestLeaveViewModel>(NavigationRoutes.RequestLeave,
                new NavigationParameters { { NavigationParameterKeys.LeaveType, LeaveType.Annual } });

            // Tapped again until the entitlement's dates are in (before, a tap does nothing).
            for (var taps = 0; !(app.Current is RecordingViewModel); taps++)
            {
                Assert.True(taps < 200, "The wrong time was not answered.");
                await app.OnMainThread(() =>
                {
                    request.IsFullDay = true;
                    request.EndDate = request.StartDate.AddDays(-1);
                    request.SubmitCommand.Execute(null);
                    return Task.Delay(50);
                });
            }

            Assert.True(app.Recorded.ContainsKey(NavigationParameterKeys.RequestLeaveInfo));
        }

        [Fact]
        public async Task RequestDutyShowsTheOpenRostersAndARosterItsDuties()
        {
            var app = await RosterApp.StartAsync();
            var open = await app.OpenAsync<RequestDutyOpenRostersViewModel>(NavigationRoutes.RequestDutyOpenRosters);
            await UntilAsync(() => open.GroupedOpenRosters?.Any(x => x.Any()) == true);

            var overview = await app.RunToAsync<DutyOverviewViewModel>(open.SelectOpenRosterCommand, open.GroupedOpenRosters.First(x => x.Any()).First());
            await UntilAsync(() => !overview.IsBusy);
        }
    }
}
