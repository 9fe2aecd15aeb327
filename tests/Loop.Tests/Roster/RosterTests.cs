/*
 * Drives the roster, calendar, swap, leave and request-duty view models through a started
 * RosterApp, whose HTTP routes can be answered with chosen JSON passed as (method, path, status,
 * body) tuples. Each test starts its own app and opens one route. It then moves from screen to
 * screen with RunToAsync, which takes a command, its parameter and the view model type it should
 * reach, and returns that view model. UntilAsync waits out each asynchronous load before anything
 * is asserted. Some tests also walk the Xamarin.Forms visual tree of the current page to check
 * what the views are bound to. Being in the PresentationApp collection, these tests run one after
 * another rather than in parallel with the collection's other tests.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.Views.Roster.Calendar;
using Loop.App.Views.Roster.Duties;
using Loop.App.ViewModels.Home;
using Loop.App.ViewModels.Leave;
using Loop.App.ViewModels.Leave.Popups;
using Loop.App.ViewModels.RequestDuty;
using Loop.App.ViewModels.RequestDuty.Popups;
using Loop.App.ViewModels.Roster;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Leave;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Calendars.Popups;
using Loop.Presentation.Common.Popups;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using Loop.Presentation.Swaps.FilterSwapCandidateDuties;
using Loop.Presentation.Swaps.Popups;
using Loop.Presentation.Swaps.Popups.FilterCandidateDuties;
using Loop.Presentation.Swaps.ReceivedSwapRequestDetails;
using Loop.Presentation.Swaps.SentSwapRequestDetails;
using Loop.Presentation.Swaps.SwapsCalendar;
using Loop.Presentation.Swaps.SwapsWeek;
using Loop.Presentation.Swaps.SwapsCommandStatus;
using Loop.Presentation.Swaps.SwapsSummary;
using Loop.Tests.Framework;
using Loop.Tests.Presentation;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;
using static Loop.Tests.Auth.AuthHost;
using PopupStack = Rg.Plugins.Popup.Services.PopupNavigation;
using PresentationKeys = Loop.Presentation.NavigationParameterKeys;

namespace Loop.Tests.Roster
{
    /// <summary>
    /// The roster tab (personal and team rosters, settings and balances), leave and
    /// request duty, over the API stand-in's sample account.
    /// </summary>
    [Collection(nameof(PresentationApp))]
    public class RosterTests : IAsyncLifetime
    {
        /// <summary>
        /// There is nothing to set up per test, because each test starts its own app through
        /// OpenRosterAsync or RosterApp.StartAsync.
        /// </summary>
        public Task InitializeAsync() => Task.CompletedTask;

        /// <summary>
        /// The popup stack is the process's own: a test leaves none open for the next ones.
        /// </summary>
        public Task DisposeAsync() => Xamarin.Essentials.MainThread.InvokeOnMainThreadAsync(() => PopupStack.Instance.PopupStack.Count > 0 ? PopupStack.Instance.PopAllAsync(false) : Task.CompletedTask);

        /// <summary>
        /// Starts an app with the given route answers and opens the roster route, returning the app
        /// and the roster view model only once the month is built. Called with no arguments,
        /// answers is an empty array, so no route is overridden.
        /// </summary>
        private static async Task<(RosterApp App, RosterViewModel Roster)> OpenRosterAsync(params (HttpMethod, string, HttpStatusCode, string)[] answers)
        {
            var app = await RosterApp.StartAsync(answers);
            var roster = await app.OpenAsync<RosterViewModel>(NavigationRoutes.Roster);
            // Waiting on IsBusy as well as CalendarMonth keeps callers from reading the month
            // while a load is still running.
            await UntilAsync(() => roster.CalendarMonth != null && !roster.IsBusy);
            return (app, roster);
        }

        [Fact]
        public async Task PersonalRosterShowsTheMonthsDutiesAndADayOpensItsWeek()
        {
            var (app, roster) = await OpenRosterAsync();

            // GetDayForDate picks today's cell. Single throws unless the sample account has
            // exactly one assigned duty on it.
            var today = roster.CalendarMonth.GetDayForDate(DateTime.Today);
            var early = Assert.Single(today.PersonalRosterItems.AssignedDuties);
            Assert.Equal("Early", early.ShiftName);
            // The Early duty starts 7.5 hours after midnight on today, that is at 07:30.
            Assert.Equal(DateTime.Today.AddHours(7.5), early.StartDate);

            // Selecting the day hands that same CalendarDay object to the week view model, which
            // Assert.Same checks by reference.
            var week = await app.RunToAsync<RosterWeekViewModel>(roster.DaySelectedCommand, today);
            await UntilAsync(() => !week.IsBusy);
            Assert.Same(today, week.CalendarDay);
        }

        [Fact]
        public async Task ARecordedAvailabilityOfTheWeekOpensToBeChangedAndTheWeekReloadsAfter()
        {
            // This is the date prefix shared by the timestamps below, for example yyyy-MM-dd
            // followed by T. Appending a time such as 07:00:00 gives an ISO date-time on today.
            var today = $"{DateTime.Today:yyyy-MM-dd}T";
            // The availability payload is serialized here first and then placed as a string in the
            // result field of the answer. The response body is therefore JSON that carries JSON
            // text.
            var recorded = JsonConvert.SerializeObject(new { tempStaffAvailabilities = new
            {
                tempStaffAvailabilityDetails = new[] { new { tempStaffAvailabilityId = 93001, tempStaffAvailabilityDetail = new { startDate = today + "00:00:00", startTime = today + "07:00:00", endTime = today + "15:00:00", title = "Early", type = "Early" } } },
                tempStaffUnavailabilityDetails = new object[0]
            } });
            // Only the temporary staff availabilities route is given this answer. It returns one
            // Early availability from 07:00 to 15:00 today and no unavailability.
            var (app, roster) = await OpenRosterAsync((HttpMethod.Get, "EmployeeAccessProxy/availabilities/personTempStaffAvailabilities", HttpStatusCode.OK,
                JsonConvert.SerializeObject(new[] { new { result = recorded } })));
            var week = await app.RunToAsync<RosterWeekViewModel>(roster.DaySelectedCommand, roster.CalendarMonth.GetDayForDate(DateTime.Today));
            await UntilAsync(() => !week.IsBusy);

            // Single throws unless exactly one roster item of the Availability type is in the
            // week.
            var early = week.RosterItems.Single(item => item.RosterItemType == RosterItemType.Availability);
            await app.RunToAsync<RecordingViewModel>(week.RecordedAvailabilitySelectedCommand, early);
            // The item selected must reach the recording screen by reference, under the
            // RecordedAvailability key.
            Assert.Same(early, app.Recorded.GetValue<IRosterItem>(NavigationParameterKeys.RecordedAvailability));

            // Changed or deleted, the record availability screen goes back asking the roster to reload.
            var month = week.CalendarMonth;
            // GoBackAsync is called on the main thread with RefreshRoster set to true. The week
            // then has to reload, which the wait below detects as a different CalendarMonth and no
            // longer busy.
            await app.OnMainThread(() => app.Get<INavigationService>().GoBackAsync(new NavigationParameters { { NavigationParameterKeys.RefreshRoster, true } }));
            await UntilAsync(() => week.CalendarMonth != month && !week.IsBusy);
        }

        [Fact]
        public async Task SettingsAppliedFilterTheRoster()
        {
            var (app, roster) = await OpenRosterAsync();

            var settings = await app.RunToAsync<PersonalRosterSettingsViewModel>(roster.FilterCalendarCommand);
            // The wait ends only once ShowCancelledDuties reads true on the settings view model,
            // so the settings must be loaded before they are changed.
            await UntilAsync(() => settings.ShowCancelledDuties);
            // The flag is set to the opposite of the roster's current value. The assertion can
            // only pass if the change really reached the roster.
            settings.PersonalRosterFilterSettings.ShowCancelledDuties = !roster.PersonalRosterFilterSettings.ShowCancelledDuties;
            // Applying the settings returns to the roster view model.
            await app.RunToAsync<RosterViewModel>(settings.ApplyFilterSettingsCommand);

            Assert.Equal(settings.PersonalRosterFilterSettings.ShowCancelledDuties, roster.PersonalRosterFilterSettings.ShowCancelledDuties);
        }

        [Fact]
        public async Task BalancesShowTheSessionPeriodsOfTheMonth()
        {
            var (app, roster) = await OpenRosterAsync();

            // Balances lead to RecordingViewModel. app.Recorded holds the navigation parameters it
            // was given, and these must include the session balances key.
            await app.RunToAsync<RecordingViewModel>(roster.ShowBalancesCommand);

            Assert.True(app.Recorded.ContainsKey(PresentationKeys.SessionBalances));
        }

        [Fact]
        public async Task TeamRosterShowsTheUnitsTeamAndItsFilters()
        {
            var (app, roster) = await OpenRosterAsync();

            // SelectedTab takes the RosterTab value as an int. TeamRosterInitialized is awaited
            // after the switch, before Teams is read.
            roster.SelectedTab = (int)RosterTab.Teams;
            await UntilAsync(() => roster.TeamRosterInitialized);
            Assert.NotEmpty(roster.Teams);

            var filters = await app.RunToAsync<TeamRosterSettingsViewModel>(roster.TeamFilterCommand);
            Assert.NotNull(filters.TeamRosterFilters);
        }

        [Fact]
        public async Task ClearingTeamFiltersThatLeftNobodyShowsTheTeamsAgain()
        {
            var (app, roster) = await OpenRosterAsync();
            roster.SelectedTab = (int)RosterTab.Teams;
            await UntilAsync(() => roster.TeamRosterInitialized);

            var filters = await app.RunToAsync<TeamRosterSettingsViewModel>(roster.TeamFilterCommand);
            // A person name that matches no one in the sample teams filters the team roster down
            // to empty.
            filters.TeamRosterFilters.PersonName = "zzz";
            await app.RunToAsync<RosterViewModel>(filters.ApplyFilterSettingsCommand);
            Assert.True(roster.IsTeamRosterEmpty);

            // The filter screen is opened again because applying it went back to the roster.
            // Clearing the filters returns to the roster with its teams back and the empty state
            // off.
            filters = await app.RunToAsync<TeamRosterSettingsViewModel>(roster.TeamFilterCommand);
            await app.RunToAsync<RosterViewModel>(filters.ClearFilterCommand);

            Assert.NotEmpty(roster.Teams);
            Assert.False(roster.IsTeamRosterEmpty);
        }

        [Fact]
        public async Task LocationRosterShowsTheDaysActivitiesWithTheUserFirst()
        {
            var (_, roster) = await OpenRosterAsync();

            roster.SelectedTab = (int)RosterTab.Location;
            // The location roster is read only after LocationRosterInitialized turns true
            // following the tab switch.
            await UntilAsync(() => roster.LocationRosterInitialized);

            var bay = Assert.Single(roster.LocationActivitiesList);
            // Site, location and activity names are compared as one tuple, so a failure shows all
            // three at once.
            Assert.Equal(("Riverside General", "Ward 7 Bay A", "Bay A nursing"), (bay.SiteName, bay.LocationName, bay.Activity.Name));
            // Staff appear as person 5001 and then 5002. The order matters, since the current user
            // is listed first.
            Assert.Equal(new[] { 5001, 5002 }, bay.Activity.StaffShortList.Select(person => person.PersonId));
        }

        [Fact]
        public async Task ALocationActivityWithoutNotesAndWithAnUnassignedVacancyIsShown()
        {
            // The date in yyyy-MM-dd form is shared by validDate and the actual duty start and end
            // below.
            var day = DateTime.Today.ToString("yyyy-MM-dd");
            // Duty builds one duty in the location roster's JSON shape. Passing null as
            // assignments gives a duty with nobody assigned.
            object Duty(string grade, string status, object assignments) => new
            {
                shiftShortName = "E", startTime = "07:30", endTime = "15:30", gradeSpecificationName = grade, requirementTypeName = "Primary",
                fulfillmentStatusName = status, fulfillmentCategoryName = "Mandatory", assignments
            };
            // The one assigned person works 07:30 to 15:30 today, matching the duty's times.
            var sam = new { personID = 5001, forenames = "Sam", surname = "Taylor", isSameOrgUnit = true, actualDutyStart = day + "T07:30:00", actualDutyEnd = day + "T15:30:00" };
            // The activity has a Band 5 duty that is filled by the person above and a Band 6 duty
            // that is vacant with null assignments. It sends no notes field at all.
            var activity = new { activityID = 321, activityName = "Bay A nursing", vacantStatus = "PartiallyFilled", dutys = new[] { Duty("Band 5", "Filled", new[] { sam }), Duty("Band 6", "Vacant", null) } };
            var site = new { physicalLocationID = 301, physicalLocationName = "Riverside General", validDate = day + "T00:00:00", locations = new[] { new { rosterLocationID = 311, rosterLocationName = "Ward 7 Bay A", locationActivities = new[] { activity } } } };
            // The location roster route is answered with one customer that wraps one site, one
            // location and one activity.
            var (_, roster) = await OpenRosterAsync((HttpMethod.Get, "locationroster", HttpStatusCode.OK, JsonConvert.SerializeObject(new
            {
                responseObject = new { customers = new[] { new { customer = new { code = "RHT", fullName = "Riverside Health Trust" }, response = new { result = new { sites = new[] { site } } } } } }
            })));

            roster.SelectedTab = (int)RosterTab.Location;
            await UntilAsync(() => roster.LocationRosterInitialized);

            var bay = Assert.Single(roster.LocationActivitiesList);
            // The missing notes field still yields an empty Notes collection rather than null.
            Assert.Empty(bay.Activity.Notes);
            // The vacant duty adds no one, so only person 5001 is left in StaffShortList.
            Assert.Equal(new[] { 5001 }, bay.Activity.StaffShortList.Select(person => person.PersonId));
        }

        [Fact]
        public async Task ExternalCalendarsAreListedAddedInAColourAndRemoved()
        {
            var (app, roster) = await OpenRosterAsync();

            var calendars = await app.RunToAsync<CalendarsPopupViewModel>(roster.CalendarsCommand);
            // Calendars load asynchronously. The sample account has exactly one subscribed
            // calendar, which is reused below both as the duplicate link and as the calendar that
            // is removed.
            await UntilAsync(() => calendars.Calendars?.Any() == true);
            var rotaClub = Assert.Single(calendars.Calendars);

            // A link already subscribed is refused.
            var add = await app.RunToAsync<AddExternalCalendarPopupViewModel>(calendars.AddExternalCalendarCommand);
            add.CalendarName = "Gym";
            add.CalendarLink = rotaClub.Link;
            // Adding the duplicate link opens an error popup. Closing it returns to the add popup,
            // and cancelling that returns to the calendar list.
            var error = await app.RunToAsync<ErrorMessagePopupViewModel>(add.AddExternalCalendarCommand);
            await app.RunToAsync<AddExternalCalendarPopupViewModel>(error.CloseCommand);
            await app.RunToAsync<CalendarsPopupViewModel>(add.CancelCommand);

            add = await app.RunToAsync<AddExternalCalendarPopupViewModel>(calendars.AddExternalCalendarCommand);
            add.CalendarName = "Gym";
            add.CalendarLink = "webcal://gym.example.org/classes.ics";
            // The colour popup is opened from the add popup, which holds the name and link already
            // typed.
            var colours = await app.RunToAsync<ExternalCalendarColorPopupViewModel>(add.ExternalCalendarColorCommand);
            // Picking the first colour returns an add popup view model, so add is reassigned
            // before its fields are checked.
            add = await app.RunToAsync<AddExternalCalendarPopupViewModel>(colours.SelectColorCommand, colours.ColorSelections.First());
            // The name and link must survive the trip through the colour popup, now together with
            // the chosen colour.
            Assert.Equal(("Gym", "webcal://gym.example.org/classes.ics", colours.ColorSelections.First().Color), (add.CalendarName, add.CalendarLink, add.CurrentColorSelection.Color));
            // AddExternalCalendar is called directly on the main thread rather than through its
            // command.
            await app.OnMainThread(() => add.AddExternalCalendar());
            Assert.True(add.CalendarAdded);
            // The stored link has its webcal scheme rewritten to https, while the host and path
            // are kept.
            Assert.Equal("https://gym.example.org/classes.ics", add.CalendarLink);
            // The colour popup's route to the add popup below it opened that afresh, so the add goes back to the list.
            Assert.Same(calendars, app.Current);

            // Editing the existing calendar opens the same add popup type. Its remove command
            // opens a confirmation.
            var edit = await app.RunToAsync<AddExternalCalendarPopupViewModel>(calendars.EditExternalCalendarCommand, rotaClub);
            var remove = await app.RunToAsync<RemoveExternalCalendarPopupViewModel>(edit.RemoveExternalCalendarPopUpCommand);
            await app.OnMainThread(() => remove.RemoveExternalCalendar());
            // After removal, the confirmation popup is no longer the current view model.
            Assert.False(app.Current is RemoveExternalCalendarPopupViewModel);
        }

        [Fact]
        public async Task AnHttpsCalendarLinkKeepsTheCaseOfItsPathAndQuery()
        {
            var (app, roster) = await OpenRosterAsync();
            var calendars = await app.RunToAsync<CalendarsPopupViewModel>(roster.CalendarsCommand);
            await UntilAsync(() => calendars.Calendars?.Any() == true);

            var add = await app.RunToAsync<AddExternalCalendarPopupViewModel>(calendars.AddExternalCalendarCommand);
            add.CalendarName = "Night shifts club";
            // The scheme and host are in mixed or upper case, while the path and query carry
            // mixed-case text, including the token value.
            add.CalendarLink = "HTTPS://Cal.Example.net/Night-Club.ics?token=Ab9Z";
            await app.OnMainThread(() => add.AddExternalCalendar());

            Assert.True(add.CalendarAdded);
            // Only the scheme and host come back lower-cased. The path and query keep their case
            // exactly.
            Assert.Equal("https://cal.example.net/Night-Club.ics?token=Ab9Z", add.CalendarLink);
        }

        [Fact]
        public async Task AReceivedSwapRequestIsDeclinedOrAcceptedFromTheSummary()
        {
            var app = await RosterApp.StartAsync();
            // The swaps summary is opened by its page name. The test waits for both CanNavigate
            // and at least one active received basket.
            var summary = await app.OpenAsync<SwapsSummaryViewModel>("SwapsSummaryPage");
            await UntilAsync(() => summary.CanNavigate && summary.ActiveReceivedSwapBaskets?.Any() == true);

            // The single received basket opens its request details. The names and button texts are
            // asserted only after CanNavigate turns true.
            var received = await app.RunToAsync<ReceivedSwapRequestDetailsViewModel>(summary.NavigateToReceivedSwapRequestDetailsCommand, summary.ActiveReceivedSwapBaskets.Single());
            await UntilAsync(() => received.CanNavigate);
            Assert.Equal(("Alex Morgan", "Decline", "Accept"), (received.BasketDetails.PersonName, received.FirstSwapButtonText, received.SecondSwapButtonText));
            // Once the request is in, its page's Decline and Accept can be tapped.
            var actions = ((StackLayout)((Grid)((ContentPage)app.CurrentPage).Content).Children.OfType<ScrollView>().Single().Content).Children.OfType<StackLayout>().Last();
            Assert.All(actions.Children.OfType<Button>(), button => Assert.True(button.IsEnabled));

            // The first button is Decline and the second is Accept, as the asserted texts show.
            // Cancelling the decline confirmation returns to the details screen.
            var decline = await app.RunToAsync<SwapRequestsConfirmationPopupViewModel>(received.FirstSwapButtonCommand);
            await app.RunToAsync<ReceivedSwapRequestDetailsViewModel>(decline.CancelCommand);
            var accept = await app.RunToAsync<SwapRequestsConfirmationPopupViewModel>(received.SecondSwapButtonCommand);
            // Confirming the accept moves on to the command status screen.
            await app.RunToAsync<SwapsCommandStatusViewModel>(accept.ConfirmCommand);
        }

        [Fact]
        public async Task ASwapIsSearchedForADutyAndRequestedFromACandidate()
        {
            var app = await RosterApp.StartAsync();
            var summary = await app.OpenAsync<SwapsSummaryViewModel>("SwapsSummaryPage");
            await UntilAsync(() => summary.CanNavigate);

            var calendar = await app.RunToAsync<SwapsCalendarViewModel>(summary.NavigateToSwapDutiesCalendarCommand);
            await UntilAsync(() => calendar.IsRosterLoaded && calendar.CanNavigate);
            // The duty swapped is the single assigned duty two days from today in the sample
            // roster.
            var late = Assert.Single(calendar.CalendarMonth.GetDayForDate(DateTime.Today.AddDays(2)).PersonalRosterItems.AssignedDuties);
            // The page's month shows the duty on its day.
            var month = (CalendarMonthView)((ScrollView)((ContentView)app.CurrentPage.FindByName("SwapsCalendarView")).Content).Content;
            // Each week view's Grid holds day views, and each day view's StackLayout holds duty
            // frames.
            var days = month.Children.OfType<CalendarWeekView>().SelectMany(week => ((Grid)week.Content).Children.OfType<CalendarDayView>());
            // Only visible duty frames count. The duty from the view model must be one of the
            // objects bound there.
            Assert.Contains(late, days.SelectMany(day => ((StackLayout)day.Content).Children.OfType<DutyFrameView>().Where(duty => duty.IsVisible).Select(duty => duty.CalendarDayDuty)));

            var week = await app.RunToAsync<SwapsWeekViewModel>(calendar.DutySelectedCommand, late);
            // Selecting the duty opens the week of swap candidates grouped by team. The wait ends
            // once at least one group has loaded.
            await UntilAsync(() => !week.IsBusy && week.GroupedCandidates.Any());
            // Exactly one team group with exactly one candidate is expected.
            var alex = week.GroupedCandidates.Single().Single();
            Assert.Equal(("Ward 7", "Alex Morgan"), (week.GroupedCandidates[0].Team, alex.Name));

            // Narrowed to another team, no one is left (Alex, found before, is still asked).
            var filters = await app.RunToAsync<FilterSwapCandidateDutiesViewModel>(week.FilterCommand);
            await UntilAsync(() => filters.CanNavigate && filters.FilterOptions?.Teams?.Any() == true);
            // Choosing the Team setting opens its options popup. The option for the other team is
            // executed on the main thread, then confirmed, then applied to the week.
            var teams = await app.RunToAsync<SwapCandidateDutiesFilterOptionPopupViewModel>(filters.FilterSettingSelectedCommand, SwapCandidateDutiesFilterSettingType.Team);
            await app.OnMainThread(() => { teams.SelectOptionCommand.Execute(teams.FilterOptions.Single(team => team.Name == "Ward 8")); return Task.CompletedTask; });
            await app.RunToAsync<FilterSwapCandidateDutiesViewModel>(teams.ConfirmCommand);
            await app.RunToAsync<SwapsWeekViewModel>(filters.ApplyFilterCommand);
            // With only the other team selected, the candidate list becomes empty.
            await UntilAsync(() => week.IsCandidatesListEmpty);

            // The candidate kept from before filtering still opens the sent request details
            // through its single candidate duty. Sending the request leads to the command status
            // screen.
            var request = await app.RunToAsync<SentSwapRequestDetailsViewModel>(week.SelectCandidateCommand, alex.Candidates.Single());
            await UntilAsync(() => request.CanNavigate);
            await app.RunToAsync<SwapsCommandStatusViewModel>(request.SendSwapRequestCommand);
        }

        [Fact]
        public async Task TheSwapsWeekStartsOnTheFirstDayOfWeekOfTheRosterSettings()
        {
            // Reference data comes through one OData route; its settings start the week on Sunday.
            var settings = JsonConvert.SerializeObject(new { value = new[] { new { settingType = 1, settingValue = "Sunday" } } });
            // This settings JSON is passed as a string inside responseObject on the odata route.
            var app = await RosterApp.StartAsync((HttpMethod.Get, "odata", HttpStatusCode.OK, JsonConvert.SerializeObject(new { responseObject = new[] { settings } })));

            // The selected date is a Wednesday.
            var week = await app.OpenAsync<SwapsWeekViewModel>("SwapsWeekPage", new NavigationParameters { { PresentationKeys.SelectedDate, new DateTime(2026, 12, 16) } });
            // The wait ends once WeekStart is no longer default(DateTime).
            await UntilAsync(() => week.WeekStart != default);

            // From the Wednesday, WeekStart goes back three days to the Sunday before it.
            Assert.Equal(new DateTime(2026, 12, 13), week.WeekStart);
        }

        [Fact]
        public async Task LeaveShowsTheEntitlementsTheirEpisodesAndColleaguesLeave()
        {
            var app = await RosterApp.StartAsync();

            var leave = await app.OpenAsync<LeaveLandingSectionViewModel>(NavigationRoutes.LeaveLandingSection);
            // Entitlements load asynchronously, and at least one must arrive before anything is
            // selected.
            await UntilAsync(() => leave.Entitlements?.Any() == true);

            // The colleagues' leave popup must list someone by that first name.
            var colleagues = await app.RunToAsync<OtherStaffLeavesPopupViewModel>(leave.OtherStaffLeavesCommand);
            await UntilAsync(() => colleagues.OtherStaff?.Any() == true);
            Assert.Contains(colleagues.OtherStaff, person => person.Name.Contains("Alex"));
            // The popup is cleared from the shared stack before the entitlement details are
            // opened.
            await app.OnMainThread(() => PopupStack.Instance.PopAllAsync(false));

            var details = await app.RunToAsync<LeaveEntitlementDetailsViewModel>(leave.SelectEntitlementCommand, leave.Entitlements.First());
            // The first entitlement's details must load exactly two episodes: one that can be
            // cancelled and one that cannot.
            await UntilAsync(() => details.Episodes?.Count == 2);
            // A request is taken back (approved leave still to come is cancelled instead).
            var confirm = await app.RunToAsync<ConfirmRemoveEpisodePopupViewModel>(details.RemoveEpisodeCommand, details.Episodes.Single(episode => !episode.CanBeCancelled));
            // Confirming returns to the details screen, and the test then waits for its busy state
            // to end.
            await app.RunToAsync<LeaveEntitlementDetailsViewModel>(confirm.ConfirmCommand);
            await UntilAsync(() => !details.IsBusy);
        }

        [Fact]
        public async Task AnEntitlementShowsWhatRemainsOfIt()
        {
            var app = await RosterApp.StartAsync();

            var leave = await app.OpenAsync<LeaveLandingSectionViewModel>(NavigationRoutes.LeaveLandingSection);
            await UntilAsync(() => leave.Entitlements?.Any() == true);

            // A normal entitlement (neither an earned balance nor a made-up one) shows its balance.
            Assert.True(leave.Entitlements.First().RemainingVisible);
        }

        [Fact]
        public async Task LeaveEndingBeforeItStartsIsAnsweredAsAWrongTime()
        {
            var app = await RosterApp.StartAsync();
            // Annual leave is chosen through the LeaveType parameter.
            var request = await app.OpenAsync<RequestLeaveViewModel>(NavigationRoutes.RequestLeave,
                new NavigationParameters { { NavigationParameterKeys.LeaveType, LeaveType.Annual } });

            // Tapped again until the entitlement's dates are in (before, a tap does nothing).
            for (var taps = 0; !(app.Current is RecordingViewModel); taps++)
            {
                // At 50 ms a try, 200 tries allow at least about 10 seconds. A screen that never
                // answers then fails here instead of hanging.
                Assert.True(taps < 200, "The wrong time was not answered.");
                await app.OnMainThread(() =>
                {
                    // The request is set to full day with EndDate one day before StartDate, then
                    // submitted. The loop ends when the wrong-time answer lands on
                    // RecordingViewModel.
                    request.IsFullDay = true;
                    request.EndDate = request.StartDate.AddDays(-1);
                    request.SubmitCommand.Execute(null);
                    return Task.Delay(50);
                });
            }

            // The wrong-time screen must have been given the request leave info.
            Assert.True(app.Recorded.ContainsKey(NavigationParameterKeys.RequestLeaveInfo));
        }

        [Fact]
        public async Task RequestDutyShowsTheOpenRostersAndADayWhoseDutyIsRequested()
        {
            var app = await RosterApp.StartAsync();
            var open = await app.OpenAsync<RequestDutyOpenRostersViewModel>(NavigationRoutes.RequestDutyOpenRosters);
            // The wait ends once any group of open rosters has an item.
            await UntilAsync(() => open.GroupedOpenRosters?.Any(x => x.Any()) == true);

            // The first item of the first non-empty group is selected, and its duty overview loads
            // grouped duties.
            var overview = await app.RunToAsync<DutyOverviewViewModel>(open.SelectOpenRosterCommand, open.GroupedOpenRosters.First(x => x.Any()).First());
            await UntilAsync(() => !overview.IsBusy && overview.GroupedDuties?.Any() == true);

            // The first group of duties opens the day's available and other staff duties.
            var day = await app.RunToAsync<AvailableDutiesOtherStaffDutiesViewModel>(overview.RequestSelectedDutyCommand, overview.GroupedDuties.First());
            await UntilAsync(() => day.AvailableDuties?.Any(x => x.Any()) == true);
            // The DutiesTabs Grid's buttons name the two tabs in order.
            Assert.Equal(new[] { "Available duties", "Other staff duties" }, ((Grid)app.CurrentPage.FindByName("DutiesTabs")).Children.OfType<Button>().Select(tab => tab.Text));
            var confirm = await app.RunToAsync<ConfirmRequestDutyViewModel>(day.RequestDutyCommand, day.AvailableDuties.First().First());
            await UntilAsync(() => !confirm.IsBusy);
            // The first available duty is an Early that starts at 07:30.
            Assert.Equal(("Early", new TimeSpan(7, 30, 0)), (confirm.DutyName, confirm.StartTime));
            // Requesting opens the success popup. Cancelling it returns to the confirm screen.
            var success = await app.RunToAsync<RequestDutySuccessPopupViewModel>(confirm.RequestCommand);
            await app.RunToAsync<ConfirmRequestDutyViewModel>(success.CancelCommand);
        }
    }
}
