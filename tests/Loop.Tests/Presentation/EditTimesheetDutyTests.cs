/*
 * Tests the edit-timesheet-duty screen against a SocialApiHost that fakes the HTTP API. Each test
 * registers canned answers with _api.On before StartAsync, then reads back the requests the screen
 * sent. StartAsync answers the odata feature query and wires roster services built on that host
 * into the app. It also adds a customer whose flags allow editing timesheet times, notes and
 * overtime. Duty builds the duty each test opens, and OpenAsync returns only after the screen
 * stops being busy.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Services;
using Loop.Framework.Core.Navigation;
using Loop.Presentation;
using Loop.Presentation.Timesheets.EditTimesheetDuty;
using Loop.Tests.CoreRoster;
using Loop.Tests.CoreSocial;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xamarin.Forms;
using Xunit;

namespace Loop.Tests.Presentation
{
    [Collection(nameof(PresentationApp))]
    public class EditTimesheetDutyTests
    {
        private const string AssignAdvancedOvertime = "EmployeeAccessProxy/DutyAssignment/AssignAdvancedOvertime";
        private static readonly DateTime Day = new DateTime(2024, 3, 4);

        /// <summary>
        /// xUnit creates a new instance for each test, so each test has its own host, canned
        /// answers and recorded requests.
        /// </summary>
        private readonly SocialApiHost _api = new SocialApiHost();

        /// <summary>
        /// A roster version before allowances could be entered, with timesheet overtime on.
        /// </summary>
        private async Task<EditTimesheetDutyViewModel> OpenAsync(PresentationApp app, AssignedDutyForPerson duty)
        {
            await app.NavigateAsync("EditTimesheetDuty", new NavigationParameters { { NavigationParameterKeys.AssignedDuty, duty } });
            var viewModel = (EditTimesheetDutyViewModel)app.CurrentViewModel;
            await app.UntilAsync(() => !viewModel.IsBusy);
            return viewModel;
        }

        private Task<PresentationApp> StartAsync()
        {
            // The odata answer carries a JSON string inside responseObject, so the feature list is
            // serialised twice.
            _api.On(HttpMethod.Get, "odata", JsonConvert.SerializeObject(new
            {
                responseObject = new[] { JsonConvert.SerializeObject(new { value = new[] { new { Name = "Feature_EOLSubmitOvertimeInTimesheets" } } }) }
            }));
            return PresentationApp.StartAsync(services =>
            {
                var roster = RosterServices.Build(_api);
                services.AddSingleton(roster.GetRequiredService<ITimesheetsService>());
                services.AddSingleton(roster.GetRequiredService<IHealthRosterSettingsService>());
                services.AddSingleton(roster.GetRequiredService<IHealthRosterReferenceDataService>());
                services.AddSingleton(roster.GetRequiredService<IEmployeeAccessClientService>());
                // The customer's version and feature flags decide which parts of the screen are
                // editable; both timesheet flags and both editing flags are turned on here.
                services.AddSingleton<ICustomerService>(new PresentationApp.SelectedCustomer("11.3.0.0", features =>
                {
                    features.ViewWebTimesheets.IsEnabled = features.CanRequestOvertimePayInTimesheets.IsEnabled = true;
                    features.CanEditDutyAssignment.IsEnabled = features.CanEditDutyAssignmentNotes.IsEnabled = true;
                }));
                PresentationApp.AddScreen<ContentPage, EditTimesheetDutyViewModel, IEditTimesheetDutyPresenter, EditTimesheetDutyPresenter, IEditTimesheetDutyNavigator, EditTimesheetDutyNavigator>(services, "EditTimesheetDuty");
            });
        }

        /// <summary>
        /// The duty runs from Day plus 8 hours to Day plus 16 hours with 30 minutes of rest and
        /// LockVersion 4. In these tests, addedByEmployee decides whether its times and notes can
        /// be edited.
        /// </summary>
        private static AssignedDutyForPerson Duty(bool addedByEmployee, params OvertimeModel[] overtime) => new AssignedDutyForPerson
        {
            Id = "321", Date = Day, StartDate = Day.AddHours(8), EndDate = Day.AddHours(16), RestTimeInMinutes = 30, LockVersion = 4,
            IsEmployeeAddedWebTimesheet = addedByEmployee, Overtime = new ObservableCollection<OvertimeModel>(overtime)
        };

        [Fact]
        public async Task A_valid_rest_time_is_needed_and_new_times_go_with_the_overtime_lines()
        {
            // The overtime endpoint answers ok with no errors, so saving completes and navigation
            // returns to the host.
            _api.On(HttpMethod.Post, AssignAdvancedOvertime, JsonConvert.SerializeObject(new { result = new { ok = true, errors = new object[0] } }));
            var app = await StartAsync();
            var viewModel = await OpenAsync(app, Duty(true, new OvertimeModel { RateId = "3", ReasonId = "2", Duration = "60" }));
            Assert.True(viewModel.CanDutyTimesBeEdited && viewModel.IsOvertimeVisible);

            // "1:3" is refused. "130" is accepted and shown back as "1:30", which is 90 minutes,
            // the restTime value the request sends below.
            viewModel.RestTimeDisplay = "1:3";
            Assert.False(viewModel.IsEditButtonEnabled);
            viewModel.RestTimeDisplay = "130";
            Assert.Equal(("1:30", true), (viewModel.RestTimeDisplay, viewModel.IsEditButtonEnabled));

            // An end time of 17:00 is sent in the same AssignAdvancedOvertime call as the duty's
            // overtime line.
            viewModel.EndTime = new TimeSpan(17, 0, 0);
            await app.TapAsync(viewModel.EditCommand, () => app.CurrentViewModel == app.HostViewModel);

            var sent = _api.RequestsTo(AssignAdvancedOvertime).Single();
            // Query values are strings. EndDate is Day plus 17 hours, written with a Z suffix.
            Assert.Equal(("321", "90", "4", "2024-03-04T17:00:00Z"), (sent.Query["dutyAssignmentID"], sent.Query["restTime"], sent.Query["lockVersion"], sent.Query["EndDate"]));
            var line = (JObject)JArray.Parse(sent.Body).Single();
            // The overtime line's string ids from the duty go out as JSON numbers, with reason 2
            // and type 3, and ManuallyEntered is sent as null.
            Assert.Equal((60, 2, 3, JTokenType.Null), ((int)line["Duration"], (int)line["OvertimeReasonID"], (int)line["OvertimeTypeID"], line["ManuallyEntered"].Type));
            Assert.True(app.HostViewModel.LastParameters.GetValue<bool>(NavigationParameterKeys.ShouldRefresh));
        }

        [Fact]
        public async Task A_night_duty_edited_without_overtime_ends_the_next_morning_and_keeps_its_lock_version()
        {
            const string EditDuty = "EmployeeAccessProxy/Timesheet/EditWebTimesheetDutyAssignment";
            _api.On(HttpMethod.Post, EditDuty, JsonConvert.SerializeObject(new { result = new { ok = true, errors = new object[0] } }));
            var app = await StartAsync();
            var duty = Duty(true);
            (duty.StartDate, duty.EndDate) = (Day.AddHours(20), Day.AddHours(32));
            var viewModel = await OpenAsync(app, duty);

            // 07:00 comes before the 20:00 start, so the screen places the new end on the next
            // day, as the endDate assert shows.
            viewModel.EndTime = new TimeSpan(7, 0, 0);
            await app.TapAsync(viewModel.EditCommand, () => app.CurrentViewModel == app.HostViewModel);

            var sent = _api.RequestsTo(EditDuty).Single();
            // With no overtime, the edit goes to the plain duty endpoint with the start unchanged
            // and the lock version kept at 4.
            Assert.Equal(("2024-03-04T20:00:00Z", "2024-03-05T07:00:00Z", "4"), (sent.Query["startDate"], sent.Query["endDate"], sent.Query["lockVersion"]));
        }

        [Fact]
        public async Task A_rostered_duty_keeps_its_times_and_leaving_it_unchanged_sends_nothing()
        {
            var app = await StartAsync();
            // A duty the employee didn't add allows no edits to its times or its notes.
            var viewModel = await OpenAsync(app, Duty(false));
            Assert.False(viewModel.CanDutyTimesBeEdited || viewModel.CanDutyNotesBeEdited);

            await app.TapAsync(viewModel.EditCommand, () => app.CurrentViewModel == app.HostViewModel);

            // Tapping edit still returns to the host, but no POST of any kind is sent.
            Assert.DoesNotContain(_api.Requests, request => request.Method == HttpMethod.Post);
        }
    }
}
