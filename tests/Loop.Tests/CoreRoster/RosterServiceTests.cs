/*
 * Runs the roster services as RosterServices.Build wires them, against SocialApiHost. Each test
 * registers canned answers by HTTP method and path with On, calls a service through its interface,
 * and checks both the result and the recorded requests (path, query and body). Proxy and Command
 * build the two answer shapes: a proxy array whose first element holds the result as a JSON
 * string, and a command answer with an ok flag and error messages. The TestDatabase collection
 * keeps xUnit from running these tests in parallel with the others in that collection, which
 * matters because several tests empty shared cache entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Features;
using Loop.Core.Http.Clients.Roster;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.RecordAvailability;
using Loop.Core.Roster.Services;
using Loop.Core.Roster.Services.Implementations;
using Loop.Tests.CoreBase;
using Loop.Tests.CoreSocial;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Xunit;

namespace Loop.Tests.CoreRoster
{
    /// <summary>
    /// The roster services as the container joins them, against answers of a test HTTP host.
    /// </summary>
    [Collection(nameof(TestDatabase))]
    public class RosterServiceTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each test, so every test gets its own host and
        /// service provider.
        /// </summary>
        private readonly SocialApiHost _api = new SocialApiHost();
        private readonly IServiceProvider _services;

        public RosterServiceTests() => _services = RosterServices.Build(_api);

        private T Get<T>() => _services.GetRequiredService<T>();

        /// <summary>
        /// Wraps a result in the proxy shape: a one-element array whose result is the object
        /// serialized a second time.
        /// </summary>
        private static string Proxy(object result) => JsonConvert.SerializeObject(new[] { new { result = JsonConvert.SerializeObject(result) } });

        /// <summary>
        /// Command answer shape; each message becomes an object with a single message property.
        /// </summary>
        private static string Command(bool ok, params string[] messages) =>
            JsonConvert.SerializeObject(new { responseObject = new { ok, errors = messages.Select(message => new { message }) } });

        [Fact]
        public async Task SwapReadsAskTheServerOnlyForACustomerWithSwaps()
        {
            // Only the summary path is answered; any other request would find no canned answer.
            _api.On(HttpMethod.Get, "EmployeeAccessProxy/Swaps/SwapBasketsSummary", Proxy(new { swapBasketsSummary = new[] { new { status = "Active", count = 2 } } }));
            var swaps = Get<ISwapService>();
            var switchedOff = new Customer { HealthRosterVersion = "12.0", AppFeatures = new AppFeatures { CanSwapSwaps = new AppFeature { IsEnabled = false } } };

            // A customer with swaps switched off and one on version 11.4.9000 both get success
            // with null data, and no request is made.
            var off = await swaps.GetSwapBasketsSummary(switchedOff, null);
            var tooOld = await swaps.GetSwapBasketsSummary(new Customer { HealthRosterVersion = "11.4.9000" }, null);
            Assert.True(off.IsSuccess && off.Data == null && tooOld.Data == null);
            Assert.Empty(_api.Requests);

            // Version 11.5.1000.0 passes the version check, so the server is asked.
            var on = await swaps.GetSwapBasketsSummary(new Customer { HealthRosterVersion = "11.5.1000.0" }, null);
            Assert.Equal(2, on.Data.SwapBasketsSummary.Single().Count);
        }

        [Fact]
        public async Task SwapAnswersFailOnAnyMessageEvenWhenOk()
        {
            // Both answers say ok, but accept also carries an empty message and a real one, while
            // decline carries only a blank one.
            _api.On(HttpMethod.Post, "EmployeeAccessProxy/Swaps/AcceptSwapRequest", JsonConvert.SerializeObject(new { result = new { ok = true, errors = new[] { new { message = "" }, new { message = "Basket changed" } } } }))
                .On(HttpMethod.Post, "EmployeeAccessProxy/Swaps/DeclineSwapRequest", JsonConvert.SerializeObject(new { result = new { ok = true, errors = new[] { new { message = " " } } } }));
            var swaps = Get<ISwapService>();

            var accepted = await swaps.AcceptSwapRequest(7, 1, 44001, 3, swapNote: "thanks");
            var declined = await swaps.DeclineSwapRequest(7, 1, 44001, 3);

            // Any non-blank message fails the call even with ok true; the blank messages are
            // dropped, leaving only "Basket changed".
            Assert.False(accepted.IsSuccess);
            Assert.Equal(new[] { "Basket changed" }, accepted.Errors);
            // The swap note is sent as the "note" query parameter.
            Assert.Equal("thanks", _api.RequestsTo("EmployeeAccessProxy/Swaps/AcceptSwapRequest").Single().Query["note"]);
            Assert.True(declined.IsSuccess);
        }

        [Fact]
        public async Task AnAvailabilityCommentIsSentWhole()
        {
            _api.On(HttpMethod.Post, "EmployeeAccessProxy/Availabilities/CreateTempStaffAvailabilityOccurrences", JsonConvert.SerializeObject(new { result = new { ok = true, errors = new object[0] } }));
            var day = new DateTime(2026, 12, 22);
            // The comment holds &, # and +, which would break a query string if they were not
            // encoded.
            var command = new AvailabilityCommandDto { PersonID = "5001", ValidDate = day, Start = day.AddHours(13), End = day.AddHours(21), NoOfOccurrences = 1, Comments = "Lates & nights #2 + weekends" };

            var added = await Get<IRecordAvailabilityService>().AddAvailabilityAsync(new Customer { HealthRosterVersion = "12.0" }, command);

            Assert.True(added.IsSuccess);
            var sent = _api.RequestsTo("EmployeeAccessProxy/Availabilities/CreateTempStaffAvailabilityOccurrences").Single().Query;
            // The host must decode the comment back to the full text, with the occurrence count
            // sent as "1".
            Assert.Equal(("Lates & nights #2 + weekends", "1"), (sent["comments"], sent["noOfOccurrences"]));
        }

        [Fact]
        public async Task BookingABankDutyReportsARefusalAndAServerFault()
        {
            // Two answers for the same path; the test expects the first call to get the refusal
            // and the second the server fault.
            _api.On(HttpMethod.Post, "bookduty", Command(false, "Duty already filled"))
                .On(HttpMethod.Post, "bookduty", "boom", HttpStatusCode.InternalServerError);
            var bankDuties = Get<IBankDutiesService>();
            var duty = new BankDuty { Id = "9001", DisplayAsCloudStaffDuty = true, MostSuitableCollaborativeBankPostingId = "77" };

            var refused = await bankDuties.SubmitBookRequestAsync(new Customer(), duty);
            var fault = await bankDuties.SubmitBookRequestAsync(new Customer(), duty);

            Assert.Equal((false, "Duty already filled"), (refused.IsSuccess, refused.Errors.Single()));
            // The posting id sent is MostSuitableCollaborativeBankPostingId, under the JSON name
            // postingID.
            Assert.Contains("\"postingID\":\"77\"", _api.RequestsTo("bookduty").First().Body);
            Assert.False(fault.IsSuccess);
        }

        [Fact]
        public async Task LeaveIsSentOnlyForAKnownUserAndARefusedTimeComesBack()
        {
            // Emptying the cached user details makes the service ask for the user; with no
            // userdetails answer yet, submitting fails.
            await Get<ICacheService>().EmptyAsync(new CachePolicyProvider().HealthRosterUserDetails().Key);
            var leave = Get<IRequestLeaveService>();
            var withoutUser = await leave.SubmitLeaveRequestAsync(new Customer(), new RequestLeaveInfo(), LeaveType.Annual);
            Assert.False(withoutUser.IsSuccess);
            _api.On(HttpMethod.Get, "userdetails", JsonConvert.SerializeObject(new { responseObject = new { customers = new[] { new { response = new { result = new { personId = 5001 } } } } } }))
                .On(HttpMethod.Post, "requestforannualleave", Command(false, "The end time must be after the start time"));
            // The test expects the default start time "7 o'clock" to be read as 07:00.
            var info = leave.GetRequestLeaveInfo(null, new HealthRosterSettings { DefaultPersonNonEffectiveStartTime = new HealthRosterSetting { SettingTypeValue = "7 o'clock" } });
            Assert.Equal(new TimeSpan(7, 0, 0), info.StartTime);
            info.IsFullDay = false;
            info.StartTime = new TimeSpan(17, 0, 0);
            // A part-day request from 17:00 to 09:00 is sent as given; the server's refusal
            // message is what comes back.
            info.EndTime = new TimeSpan(9, 0, 0);

            var result = await leave.SubmitLeaveRequestAsync(new Customer(), info, LeaveType.Annual);

            Assert.False(result.IsSuccess);
            Assert.Equal("The end time must be after the start time", result.Errors.Single());
            var sent = _api.RequestsTo("requestforannualleave").Single().Body;
            // The person id from userdetails (5001) is sent as a string id, and the start time as
            // "17:00".
            Assert.Contains("\"id\":\"5001\"", sent);
            Assert.Contains("\"startTime\":\"17:00\"", sent);
        }

        [Fact]
        public async Task APayPeriodWeekListsItsAgencyDutiesAlsoWhenTheRosterFails()
        {
            var monday = new DateTime(2026, 12, 7);
            // The pay period roster fails with 500, while the cloud staff call returns one agency
            // duty on Wednesday from 08:00 to 16:00.
            _api.On(HttpMethod.Get, "EmployeeAccessProxy/PayPeriodConfirmations/PersonPayPeriodConfirmationsRoster", "boom", HttpStatusCode.InternalServerError)
                .On(HttpMethod.Get, "cloudstaff/getcloudstaff", JsonConvert.SerializeObject(new[]
                {
                    new { customerName = "Hillside Community Care", onDate = monday.AddDays(2), start = monday.AddDays(2).AddHours(8), end = monday.AddDays(2).AddHours(16), shiftName = "Day", shiftShortName = "D" }
                }));

            var days = await Get<IPersonPayPeriodConfirmationsService>().GetPersonPayPeriodConfirmationsRosterItems(7001, monday, monday.AddDays(6), new Customer { Code = "RHT" });

            // Monday to Sunday gives seven rows even though the roster call failed.
            Assert.Equal(7, days.Count);
            var agency = Assert.Single(days, day => day.RosterItem != null);
            Assert.Equal((monday.AddDays(2), monday.AddDays(2).AddHours(8)), (agency.Date, agency.RosterItem.StartDate));
        }

        [Fact]
        public async Task CallOutDaysWithoutCallOutsShowTheirOwnWeek()
        {
            var monday = new DateTime(2026, 12, 7);

            // No call-out answers are registered, so every day comes back without a roster item.
            var rows = await Get<IOnCallDutyService>().GetGroupedCallOuts(new Customer { HealthRosterVersion = "12.0" }, monday, false, false);

            Assert.Equal(7, rows.Count(row => row.RosterItem == null));
            // Each row carries the week number of that Monday and the same number as its subtitle
            // text.
            Assert.All(rows, row => Assert.Equal((50, "50"), (row.WeekOfYear, row.SubTitle)));
        }

        [Fact]
        public async Task AnAffectedDutysInstructionIsSentInWellFormedXml()
        {
            // The user details are cleared and answered again so this test does not depend on
            // cache left by another test.
            await Get<ICacheService>().EmptyAsync(new CachePolicyProvider().HealthRosterUserDetails().Key);
            _api.On(HttpMethod.Get, "userdetails", JsonConvert.SerializeObject(new { responseObject = new { customers = new[] { new { response = new { result = new { personId = 5001 } } } } } }))
                .On(HttpMethod.Post, "requestforannualleave", Command(true));
            var leave = Get<IRequestLeaveService>();
            var info = leave.GetRequestLeaveInfo(null, null);
            // The instruction holds an apostrophe, which must be escaped when written into an XML
            // attribute.
            info.AffectedDuties = new[] { new Loop.Core.Roster.Models.Duties.DutyModel { Id = "41001", Instruction = "Ask Jo's team" } };

            await leave.SubmitLeaveRequestAsync(new Customer(), info, LeaveType.Annual);

            var sent = JsonConvert.DeserializeAnonymousType(_api.RequestsTo("requestforannualleave").Single().Body, new { impactedActivitiesXml = "" });
            // XDocument.Parse throws on malformed XML, and the attribute value reads back
            // unescaped.
            var action = System.Xml.Linq.XDocument.Parse(sent.impactedActivitiesXml).Descendants("ImpactedActivity").Single().Attribute("RecommendedAction");
            Assert.Equal("Ask Jo's team", action.Value);
        }

        [Fact]
        public async Task GradesComeFromTheCacheUntilRefreshed()
        {
            // Emptying the grades key makes the first read go to the server.
            await Get<ICacheService>().EmptyAsync(new CachePolicyProvider().HealthRosterGrades().Key);
            var grades = new { value = new[] { new { ID = 3, Code = "B5", LongName = "Band 5" } } };
            _api.On(HttpMethod.Get, "odata", JsonConvert.SerializeObject(new { responseObject = new[] { JsonConvert.SerializeObject(grades) } }));
            var referenceData = Get<IHealthRosterReferenceDataService>();

            var first = await referenceData.GetGradesAsync(new Customer(), false);
            var cached = await referenceData.GetGradesAsync(new Customer(), false);
            // The first read is Remote, the second comes from the cache as Local, and only one
            // request is made.
            Assert.Equal((DataSource.Remote, DataSource.Local, "B5"), (first.DataSource, cached.DataSource, cached.Data.Single().Code));
            Assert.Single(_api.Requests);

            // Passing true forces a refresh, which adds a second request.
            await referenceData.GetGradesAsync(new Customer(), true);
            Assert.Equal(2, _api.Requests.Count);
        }

        [Fact]
        public async Task FeatureTogglesStayCachedWhenOneToggleIsRefreshed()
        {
            // The whole cache is emptied, so the first toggle read has to go to the server.
            await TestDatabase.EmptyCacheAsync();
            var toggles = new { value = new[] { new { Name = "Feature_EOLCanEnterSicknessLeave" } } };
            _api.On(HttpMethod.Get, "odata", JsonConvert.SerializeObject(new { responseObject = new[] { JsonConvert.SerializeObject(toggles) } }));
            var referenceData = Get<IHealthRosterReferenceDataService>();

            await referenceData.GetFeatureToggles(false);
            // Refreshing only the sickness leave toggle makes the second request, and the toggle's
            // presence reads as true.
            var sicknessLeave = await referenceData.CanEnterSicknessLeave(true);
            var cached = await referenceData.GetFeatureToggles(false);

            Assert.True(sicknessLeave.Data);
            // After that refresh, the full toggle list is still read from the cache, not dropped
            // from it.
            Assert.Equal((DataSource.Local, "Feature_EOLCanEnterSicknessLeave"), (cached.DataSource, cached.Data.value.Single().Name));
            Assert.Equal(2, _api.Requests.Count);
        }

        [Fact]
        public async Task CloudStaffPreferencesAreStoredAsXmlAndReadBack()
        {
            _api.On(HttpMethod.Post, "cloudstaff/storeuserpreferences", Command(true));
            var cloudStaff = Get<ICloudStaffService>();
            var organisations = new List<Organisation> { new Organisation { Code = "RHT" }, new Organisation { Code = "NTH" }, new Organisation { Code = "WST" } };

            // Stores only the second organisation, "NTH".
            var stored = await cloudStaff.StoreUserPreferencesAsync(new Customer(), "trusts", organisations.Skip(1).Take(1).ToList());
            var preferences = JsonConvert.DeserializeAnonymousType(_api.RequestsTo("cloudstaff/storeuserpreferences").Single().Body, new { Preferences = "" }).Preferences;
            // Serves the stored XML back unchanged through odata, so the read path parses what the
            // store path wrote.
            _api.On(HttpMethod.Get, "odata", JsonConvert.SerializeObject(new { responseObject = new[] { JsonConvert.SerializeObject(new { value = new[] { new { Key = "trusts", Preferences = preferences } } }) } }));
            var readBack = await cloudStaff.GetUserPreferencesAsync(new Customer(), 1001, "trusts", organisations);

            Assert.True(stored.IsSuccess);
            Assert.Contains("<Trust>", preferences);
            // Of the three organisations passed in, only the stored one is returned.
            Assert.Equal("NTH", readBack.Data.Single().Code);
        }

        [Fact]
        public async Task VersionForAGivenCustomerIsAskedWithThatCustomersCode()
        {
            // Every request gets the same customer details, with version 11.5.1000.0.
            var http = new StubHttpHandler(_ => new HttpResponseMessage(HttpStatusCode.OK)
            {
                Content = new StringContent(JsonConvert.SerializeObject(new { customersDetails = new[] { new { healthRosterVersion = "11.5.1000.0" } } }))
            });
            var client = new RosterApiClient(new HttpClient(http) { BaseAddress = new Uri("http://127.0.0.1/rosteringapi/") });
            var employeeAccess = new EmployeeAccessClientService(Get<IQueryHandler>(), client, client);

            // The version meets a minimum of "11.5" but not "11.6".
            Assert.True(await employeeAccess.IsEmployeeAccessClientAvailableForCustomerHeaderClient("NTH", "11.5"));
            Assert.False(await employeeAccess.IsEmployeeAccessClientAvailableForCustomerHeaderClient("NTH", "11.6"));
            // The customer code is sent in a customerCodes header as a JSON array.
            Assert.Equal("[\"NTH\"]", http.Requests.First().Request.Headers.GetValues("customerCodes").Single());
            Assert.EndsWith("/rosteringapi/customerdetails", http.Requests.First().Request.RequestUri.AbsolutePath);
        }
    }
}
