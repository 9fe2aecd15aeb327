/*
 * Covers the roster API client's reading of proxied answers and its errors, leave entitlement
 * mapping, call-out validation, setting parsing, yes/no bank duty filters and personal roster
 * counting. The HTTP tests replace the network with FixedAnswer, which gives every request the
 * same status and body and records each path asked for. This lets one test check both how the
 * client parses the answer and which URL it built. The other tests call models, mappers and
 * validators directly with in-memory data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Exceptions;
using Loop.Core.Http.Clients.Roster;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers.Implementations;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Validation.Implementations;
using Loop.Core.Utilities;
using Newtonsoft.Json;
using Loop.Tests.CoreBase;
using Xunit;

namespace Loop.Tests.CoreRoster
{
    public class RosterRulesTests
    {
        /// <summary>
        /// Answers every request with one status and body, and keeps the paths asked for.
        /// </summary>
        private class FixedAnswer : HttpMessageHandler
        {
            private readonly HttpStatusCode _status;
            private readonly string _body;
            /// <summary>
            /// Request paths in call order; the tests read them after the client call has
            /// completed.
            /// </summary>
            public List<string> Paths { get; } = new List<string>();

            public FixedAnswer(HttpStatusCode status, string body)
            {
                _status = status;
                _body = body;
            }

            /// <summary>
            /// The path is recorded before answering, and each call gets a new response object, so
            /// its content can be read on every call.
            /// </summary>
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                Paths.Add(request.RequestUri.AbsolutePath);
                return Task.FromResult(new HttpResponseMessage(_status) { Content = new StringContent(_body, Encoding.UTF8, "application/json") });
            }
        }

        /// <summary>
        /// The base address ends in a slash, so relative paths are appended after "rosteringapi/"
        /// and do not replace that segment.
        /// </summary>
        private static RosterApiClient Client(FixedAnswer handler) =>
            new RosterApiClient(new HttpClient(handler) { BaseAddress = new Uri("http://127.0.0.1/rosteringapi/") });

        [Fact]
        public async Task ProxyAnswerIsReadTwiceIntoTheSwapSummary()
        {
            // The proxy sends the real answer as a JSON string in the result of the first array
            // element, so the client has to parse twice.
            var inner = JsonConvert.SerializeObject(new { swapBasketsSummary = new[] { new { status = "Active", count = 3 } } });
            var handler = new FixedAnswer(HttpStatusCode.OK, JsonConvert.SerializeObject(new[] { new { result = inner } }));

            var summary = await Client(handler).GetSwapBasketsSummary(CancellationToken.None);

            Assert.Equal(3, summary.SwapBasketsSummary.Single(x => x.Status == "Active").Count);
            // Exactly one request is made, to the swaps summary path under the base address.
            Assert.Equal("/rosteringapi/EmployeeAccessProxy/Swaps/SwapBasketsSummary", handler.Paths.Single());
        }

        [Fact]
        public async Task ClientErrorPaths()
        {
            // An empty proxy list gives null; a failing status throws with the server's text.
            Assert.Null(await Client(new FixedAnswer(HttpStatusCode.OK, "[]")).GetSwapBasketsSummary(CancellationToken.None));
            // A 500 status raises RestApiException, and the server's body text must show up in its
            // message or in its ToString output.
            var error = await Assert.ThrowsAsync<RestApiException>(() =>
                Client(new FixedAnswer(HttpStatusCode.InternalServerError, "roster down")).GetSwapBasketsSummary(CancellationToken.None));
            Assert.Contains("roster down", error.Message + error.ToString());
        }

        [Fact]
        public void LeaveEntitlementsInHoursAreSummedFromMinutesAndActiveComeFirst()
        {
            // The first entitlement ended a year ago, with 60 minutes left; the second runs from
            // ten days ago to 100 days ahead and belongs to posting 12.
            var mapper = new LeaveEntitlementMapper(new QueryHandlerTests.KeyLocalization(), new DutyNoteMapper());
            var entitlements = new List<LoopEntitlement>
            {
                new LoopEntitlement(entitlement: new EntityReference("0"), start: DateTime.Today.AddYears(-2), end: DateTime.Today.AddYears(-1),
                    basis: "FixedAmount", units: "HoursOnly", remaining: 60),
                new LoopEntitlement(entitlement: new EntityReference("7"), posting: new EntityReference("12"), start: DateTime.Today.AddDays(-10),
                    end: DateTime.Today.AddDays(100), basis: "AnnualRate", units: "HoursOnly", taken: 90, planned: 30, requested: 15, remaining: 450)
            };

            // Minutes become hours: 90 → 1.5, 30 → 0.5, 15 → 0.25 and 450 → 7.5, and the active
            // period is listed first.
            var mapped = mapper.MapEntitlementPeriods(null, NonEffectiveReasonGroup.AnnualLeave, entitlements, null).ToList();

            var active = mapped.First();
            Assert.Equal("7", active.EntitlementId);
            Assert.True(active.IsActive && active.IsPostingEntitlement && !active.IsFakeEntitlement);
            Assert.Equal(TimeUnit.Hours, active.TimeUnit);
            Assert.Equal((1.5, 0.5, 0.25, 7.5), (active.Taken, active.Planned, active.Requested, active.Remaining));
            Assert.Equal(LeaveType.Annual, active.LeaveType);
            // The last mapped item is marked IsFakeEntitlement.
            Assert.True(mapped.Last().IsFakeEntitlement);
        }

        [Fact]
        public void ACallOutWithinItsOnCallDutyHasNoValidationMessages()
        {
            // The on-call duty runs from 17:00 to 08:00 the next day (15 hours). The call-outs at
            // 18–19 and 20–21 lie inside it and do not overlap each other.
            var start = DateTime.Today.AddHours(17);
            var duty = new OnCallDuty { StartDate = start, EndDate = start.AddHours(15) };
            var callOut = new CallOutTime { StartDate = start.AddHours(1), EndDate = start.AddHours(2), DurationFormatted = "1" };
            var other = new CallOutTime { StartDate = start.AddHours(3), EndDate = start.AddHours(4), DurationFormatted = "1" };

            // The list holds the validated call-out itself, so a call-out must not be counted as
            // overlapping itself.
            var messages = new CallOutValidator(new QueryHandlerTests.KeyLocalization()).Validate(callOut, duty, new List<CallOutTime> { callOut, other });

            Assert.Empty(messages);
        }

        [Fact]
        public void SettingValuesParseOrFallBackToTheDefault()
        {
            // A blank SettingValue falls back to SettingTypeValue, so the double value is 7.5.
            var setting = new HealthRosterSetting { SettingValue = " ", SettingTypeValue = "7.5" };
            Assert.Equal(7.5, setting.SettingDoubleValue);
            Assert.True(new HealthRosterSetting { SettingValue = "True" }.SettingBoolValue);
            Assert.True(new HealthRosterSetting { SettingValue = "1" }.SettingBoolValue);
            // Only "True" and "1" read as true; other text reads false, and a missing value reads
            // as 0 for the int value.
            Assert.False(new HealthRosterSetting { SettingValue = "abc" }.SettingBoolValue);
            Assert.Equal(0, new HealthRosterSetting().SettingIntValue);
        }

        [Fact]
        public void YesNoFiltersGiveEitherUnlessExactlyOneSideIsTicked()
        {
            // Builds a filter with a "Block" option holding Yes and a "Not block" option holding
            // No, stored as enum names.
            BankDutyFilterSetting Setting(bool yes, bool no) => new BankDutyFilterSetting(BankDutyFilterSettingType.BlockDuties)
            {
                Options = new List<BankDutyFilterOption>
                {
                    new BankDutyFilterOption("Block", YesNoEither.Yes.ToString()) { IsSelected = yes },
                    new BankDutyFilterOption("Not block", YesNoEither.No.ToString()) { IsSelected = no }
                }
            };

            Assert.Equal(YesNoEither.Yes, Setting(true, false).GetYesNoEitherOption());
            Assert.Equal(YesNoEither.No, Setting(false, true).GetYesNoEitherOption());
            // Both or neither ticked give Either; only exactly one ticked side gives Yes or No.
            Assert.Equal(YesNoEither.Either, Setting(true, true).GetYesNoEitherOption());
            Assert.Equal(YesNoEither.Either, Setting(false, false).GetYesNoEitherOption());
            // GetYesEitherOption ignores a lone No and gives Either.
            Assert.Equal(YesNoEither.Either, Setting(false, true).GetYesEitherOption());
            // The title joins the labels of the ticked options with ", ".
            Assert.Equal("Block, Not block", Setting(true, true).Title);
        }

        [Fact]
        public void ADaysDutyCountLeavesOutOnlyTheAvailabilitiesItCounted()
        {
            var day = new DateTime(2026, 12, 14);
            // Two booked duties, one availability and one unavailability for the same day.
            var items = new PersonalRosterItems
            {
                CalendarDay = new CalendarDay(day, new CalendarWeek(new CalendarMonth(day))),
                AssignedDuties = new List<AssignedDutyForPerson> { new AssignedDutyForPerson(), new AssignedDutyForPerson() },
                Availabilities = new List<AvailabilityForPerson> { new AvailabilityForPerson() },
                UnAvailabilities = new List<UnAvailabilityForPerson> { new UnAvailabilityForPerson() }
            };
            var filter = new PersonalRosterFilter { ShowBookedDutiesAndUnAvailabilities = true, ShowAvailabilitiesExcludingBank = true };

            // The calendar day never lists availabilities, and the list below has them switched off.
            items.GetFilteredItemsForCalendarDay(filter);
            // The count stays 2, the booked duties only, whichever list was built last.
            Assert.Equal(2, items.GetPersonalRosterItemsCountWithoutAvailabilitiesAndUnAvailabilities());
            items.GetItems(new PersonalRosterFilter { ShowBookedDutiesAndUnAvailabilities = true });
            Assert.Equal(2, items.GetPersonalRosterItemsCountWithoutAvailabilitiesAndUnAvailabilities());
            // The filtered list itself holds 3 items, yet the count after it is still 2.
            Assert.Equal(3, items.GetItems(filter).Count);
            Assert.Equal(2, items.GetPersonalRosterItemsCountWithoutAvailabilitiesAndUnAvailabilities());
        }
    }
}
