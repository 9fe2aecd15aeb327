/*
 * Checks how the roster mappers turn roster DTOs into the app's duty, leave, bank duty, cloud
 * staff and swap models. Each test builds its input in memory, calls one mapper method, and
 * asserts the resulting item types, flags and derived values. Cloud staff duties are built by
 * serializing an anonymous object and reading it back with Newtonsoft, so only the named
 * properties get set. Feature flags come from the Features helper, so each test turns on only the
 * flags it needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Mappers.Implementations;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Roster.Services.Implementations;
using Loop.Tests.CoreBase;
using Newtonsoft.Json;
using Xunit;
using AppFeatures = Loop.Core.Features.AppFeatures;
using Duty = Loop.Core.Roster.Dto.CloudStaffModels.Duty;

namespace Loop.Tests.CoreRoster
{
    public class DutyMappingTests
    {
        /// <summary>
        /// Ten days after today, so every test date falls after the current date; it is evaluated
        /// once when the class is first used, so all tests share the same base day.
        /// </summary>
        private static readonly DateTime Day = DateTime.Today.AddDays(10);

        /// <summary>
        /// Starts from EmptyAppFeatures and lets the caller switch on the flags it needs.
        /// </summary>
        private static AppFeatures Features(Action<AppFeatures> enable)
        {
            var features = AppFeatures.EmptyAppFeatures();
            enable(features);
            return features;
        }

        [Fact]
        public void WeekRosterMapsEachKindAndHeadsTheFirstDutyOfEachDay()
        {
            // One week of input: a bank duty on Day (id 1), a cancelled duty on Day (2), a local
            // duty on the next day (3), a declined and a requested duty request (4, 5), and
            // approved leave over two days (6). The ids are numbers here and strings after
            // mapping, which the lookups such as x.Id == "1" rely on.
            var roster = new LoopRoster
            {
                DutyAssignments = new List<LoopDutyAssignmentsLoopDutyAssignment>
                {
                    new LoopDutyAssignmentsLoopDutyAssignment { DutyAssignmentId = 1, PostingId = 5, Fulfillment = "Bank", ShiftName = "Early", ActualStart = Day.AddHours(8), ActualEnd = Day.AddHours(16) },
                    new LoopDutyAssignmentsLoopDutyAssignment { DutyAssignmentId = 2, IsCancelled = true, ActualStart = Day.AddHours(18), ActualEnd = Day.AddHours(22) },
                    new LoopDutyAssignmentsLoopDutyAssignment { DutyAssignmentId = 3, Fulfillment = "Local", ActualStart = Day.AddDays(1).AddHours(9), ActualEnd = Day.AddDays(1).AddHours(17) }
                },
                DutyRequests = new List<LoopDutyRequest>
                {
                    new LoopDutyRequest { DutyRequestId = 4, State = "Declined", Start = Day.AddDays(1).AddHours(7), End = Day.AddDays(1).AddHours(8) },
                    new LoopDutyRequest { DutyRequestId = 5, State = "Requested", ShiftName = "Late", Start = Day.AddHours(12), End = Day.AddHours(20) }
                },
                NonEffectives = new List<LoopNonEffective>
                {
                    new LoopNonEffective { PersonNonEffectivePeriodId = 6, State = "Approved", Group = "AnnualLeave", Start = Day.AddDays(2), End = Day.AddDays(3).AddHours(23) }
                }
            };
            // Only the worker-cancel feature is on, and the test expects the bank duty to be
            // cancellable and the local duty not to be.
            var features = Features(f => f.EolWorkerCanCancelDuties.IsEnabled = true);
            // The first constructor argument is passed as null; the duty mapper under test comes
            // from RosterMappers.Duty().
            var mapper = new PersonalRosterMapper(null, RosterMappers.Duty(), new RosterCommonMapper(new QueryHandlerTests.KeyLocalization()), new RosterItemAppFeatureService(), new QueryHandlerTests.KeyLocalization());

            // Maps the week that starts at Day for this person; the expected PersonName is the
            // first name and surname joined by one space.
            var items = mapper.MapPersonalRosterForWeek(roster, new RosterUserDetails { FirstName = "Ann", Surname = "Lee", PersonId = "77" }, Day, null, features, null, true).ToList();

            var booked = Assert.IsType<AssignedDutyForPerson>(items.Single(x => x.Id == "1"));
            Assert.True(booked.CanCancelBooking && booked.IsBankDuty);
            // Day plus 8 hours comes out as the 24-hour text "08:00", and PostingId 5 is carried
            // over unchanged.
            Assert.Equal((Day, 5, "08:00", "Ann Lee"), (booked.Date, booked.PostingId, booked.StartTime, booked.PersonName));
            Assert.True(Assert.IsType<CancelledAssignmentForPerson>(items.Single(x => x.Id == "2")).IsCancelled);
            Assert.False(((DutyModel)items.Single(x => x.Id == "3")).CanCancelBooking);
            // The request in state "Declined" becomes a denied item, while the "Requested" one
            // stays a pending request.
            Assert.Equal(DutyType.DENIED, Assert.IsType<DeniedRequestForPerson>(items.Single(x => x.Id == "4")).DutyType);
            Assert.Equal(RosterItemType.Pending, Assert.IsType<DutyRequestForPerson>(items.Single(x => x.Id == "5")).RosterItemType);

            // The two-day leave stands once for each day.
            var leave = items.Where(x => x.Id == "6").Cast<NonEffectiveForPerson>().ToList();
            // The leave runs from Day+2 at midnight to Day+3 at 23:00, which touches two calendar
            // dates and so gives two items.
            Assert.Equal(new[] { Day.AddDays(2), Day.AddDays(3) }, leave.Select(x => x.Date.Date));
            Assert.All(leave, x => Assert.True(x.IsMultiDay && x.NonEffectiveStatus == NonEffectiveStatus.Approved));

            // The cancelled duty sorts last; otherwise by day and start, one header per day.
            Assert.Equal("2", items.Last().Id);
            // OrderPriority 0 leaves the cancelled duty out of this check, since that duty is
            // sorted after everything else.
            var duties = items.OfType<DutyModel>().Where(x => x.OrderPriority == 0).ToList();
            // The mapped order must equal a sort by Date and then by StartDate.
            Assert.Equal(duties.OrderBy(x => x.Date).ThenBy(x => x.StartDate).Select(x => x.Id), duties.Select(x => x.Id));
            // For each date, IsHeaderVisible is true only on the first duty of that date in this
            // list, and false on every later one.
            Assert.All(duties, x => Assert.Equal(x == duties.First(d => d.Date.Date == x.Date.Date), x.IsHeaderVisible));
        }

        /// <summary>
        /// Each request state must map to exactly one item type, and an unknown state throws
        /// instead of falling back to a default type.
        /// </summary>
        [Fact]
        public void RequestStatesDecideBetweenDeniedAndPendingItems()
        {
            var mapper = RosterMappers.Duty();
            Assert.IsType<DeniedRequestForPerson>(mapper.MapDutyRequest(new LoopDutyRequest { State = "Rejected" }));
            // "DeclinedByAlternate" still counts as a pending request, not a denied one.
            Assert.IsType<DutyRequestForPerson>(mapper.MapDutyRequest(new LoopDutyRequest { State = "DeclinedByAlternate" }));
            Assert.Throws<ArgumentException>(() => mapper.MapDutyRequest(new LoopDutyRequest { State = "Unheard-of" }));
        }

        [Fact]
        public void BankDutyButtonsFollowBehaviourFulfilmentAndFeatures()
        {
            // Builds a vacant bank duty from 08:00 to 20:00 on Day; it defaults to Bank
            // fulfilment, with no interest expressed and no block.
            LoopVacantBankDutyDetails Duty(string id, string behaviour, string fulfillment = "Bank", string interested = null, string block = null) =>
                new LoopVacantBankDutyDetails
                {
                    Duty = new EntityReference(id), OnDate = Day, Start = "08:00", End = "20:00", Fulfillment = fulfillment,
                    ViewBankShiftsBehaviour = behaviour, HasExpressedInterestsForPerson = interested, DutyBlockReferenceNumber = block,
                    MostSuitableBankPosting = new EntityReference("bank-posting")
                };
            // Direct booking and expressing interest are on; the block duty feature is left off.
            var features = Features(f =>
            {
                f.CanDirectBookBankDuty.IsEnabled = true;
                f.CanExpressInterestInCasualDuty.IsEnabled = true;
            });

            // Six duties that vary behaviour, fulfilment, interest and block; the results are
            // keyed by Id, and ToDictionary would throw if two duties shared an id.
            var duties = RosterMappers.Duty().MapBankDuties(new[]
            {
                Duty("book", "DirectBook"),
                Duty("interest", "ExpressInterest"),
                Duty("withdraw", "ExpressInterest", interested: "true"),
                Duty("agency", "ExpressInterest", fulfillment: "Agency"),
                Duty("view", "ViewOnly", interested: "true"),
                Duty("block", "DirectBook", block: "B1")
            }, features, null, "C1", false).ToDictionary(x => x.Id);

            // Block duties are left out without the block feature.
            Assert.False(duties.ContainsKey("block"));
            // StartEndTime joins the Start and End texts with " - ".
            Assert.Equal("08:00 - 20:00", duties["book"].StartEndTime);
            Assert.True(duties["book"].BookBankVisible && duties["book"].CanDirectBookBankDuty && !duties["book"].CanExpressInterestInBankDuty);
            Assert.True(duties["interest"].CanExpressInterestInBankDuty && !duties["interest"].BookBankVisible);
            // Once interest is expressed ("true"), the withdraw button shows and the express
            // button does not.
            Assert.True(duties["withdraw"].RemoveInterestVisible && !duties["withdraw"].CanExpressInterestInBankDuty);
            // Agency fulfilment blocks expressing interest even though the behaviour is
            // ExpressInterest.
            Assert.False(duties["agency"].CanExpressInterestInBankDuty);
            Assert.True(duties["view"].IsViewOnly);
            // ViewOnly hides every action, and HasExpressedInterestsForPerson reads false even
            // though "true" was passed in.
            Assert.False(duties["view"].BookBankVisible || duties["view"].CanExpressInterestInBankDuty || duties["view"].HasExpressedInterestsForPerson);
        }

        [Fact]
        public void AnOvernightBankDutyEndsOnTheNextDay()
        {
            // End "08:00" is earlier than Start "20:00", so the end rolls over to the next day:
            // Day 20:00 to Day+1 08:00, 12 hours.
            var duty = RosterMappers.Duty().MapBankDuties(new[]
            {
                new LoopVacantBankDutyDetails { Duty = new EntityReference("night"), OnDate = Day, Start = "20:00", End = "08:00", ViewBankShiftsBehaviour = "DirectBook" }
            }, Features(f => { }), null, "C1", false).Single();

            Assert.Equal((Day.AddHours(20), Day.AddDays(1).AddHours(8)), (duty.Start, duty.End));
            // With no block, BlockEnd takes the same value as End.
            Assert.Equal(duty.End, duty.BlockEnd);
        }

        [Fact]
        public void ACloudStaffDutyWithoutAVacancyFlagIsMappedAsBooked()
        {
            // The round trip gives a Duty with no vacancy flag set; Newtonsoft matches the
            // camelCase names to the properties without regard to case.
            var duty = JsonConvert.DeserializeObject<Duty>(JsonConvert.SerializeObject(new { homeHealthRosterId = 81, onDate = Day, start = Day.AddHours(8), end = Day.AddHours(16) }));
            var mapper = RosterMappers.Duty();

            // The same duty maps to ASSIGNED through the assigned path and to CloudStaff through
            // the timesheet path.
            Assert.Equal(DutyType.ASSIGNED, ((DutyModel)mapper.MapCloudStaffAssignedDuty(duty, Features(f => { }))).DutyType);
            Assert.Equal(DutyType.CloudStaff, ((DutyModel)mapper.MapCloudStaffTimesheetAssignedDuty(duty, Features(f => { }))).DutyType);
        }

        [Fact]
        public void TheDutiesListedInACloudStaffBlockArePartsOfTheBlock()
        {
            // Two duties share blockId "B1" on consecutive days, and the block runs from Day to
            // Day+1 16:00.
            UnfilledCloudDuty BlockDuty(int id, int day) => new UnfilledCloudDuty
            {
                CloudStaffPostingId = "posting",
                Duty = JsonConvert.DeserializeObject<Duty>(JsonConvert.SerializeObject(new
                {
                    cloudStaffId = $"cs-{id}", homeHealthRosterId = id, blockId = "B1", blockReferenceNumber = "BR1", shiftType = 0,
                    onDate = Day.AddDays(day), start = Day.AddDays(day).AddHours(8), end = Day.AddDays(day).AddHours(16),
                    blockStart = Day, blockEnd = Day.AddDays(1).AddHours(16)
                }))
            };
            var page = new PagedResultUnfilledCloudDuty { Items = new List<UnfilledCloudDuty> { BlockDuty(1, 0), BlockDuty(2, 1) } };

            // The first mapped item is the block itself, which must list both duties.
            var block = RosterMappers.Duty().MapCloudStaffDuties(page, "C1", Features(f => { }), false, null, null).First();

            Assert.True(block.IsBlockDuty);
            Assert.Equal(2, block.CloudStaffDutiesInBlock.Count);
            Assert.All(block.CloudStaffDutiesInBlock, x => Assert.True(x.IsPartOfBlock && !x.IsBlockDuty));
        }

        [Fact]
        public void DutyDetailsWithoutARestTimeAreStillMapped()
        {
            var duty = new DutyModel { Id = "1" };

            // WorkTime 450 is given but no rest time, and the mapping must not fail on that.
            RosterMappers.Duty().MapAssignedDutyDetails(duty, new AssignedDutyDetails { WorkTime = 450, RequestNotes = new List<Note>() }, Features(f => { }));

            Assert.True(duty.DetailsLoaded);
            // A missing rest time comes out as 0 minutes.
            Assert.Equal(0, duty.RestTimeInMinutes);
        }

        [Fact]
        public void SwapDetailsShowTheOtherPersonForSentAndReceivedSwaps()
        {
            // Both sides last 125 minutes, which is 2 × 60 + 5, so the expected text holds 2 hours
            // and 5 minutes.
            SwapDutyAssignmentDto Side(string person, string shiftType = null) =>
                new SwapDutyAssignmentDto { PersonName = person, ShiftType = shiftType, ShiftDuration = 125, Responsibilities = new List<SwapResponsibilityDto>() };
            var dto = new SwapBasketDetailsDto
            {
                SwapBasketDetails = new SwapBasketDetailsInfoDto
                {
                    SwapBasketID = 9,
                    DutySwapOriginalDutyAssignment = Side("Asker", "OnCall"),
                    CandidateOriginalDutyAssignment = Side("Candidate")
                }
            };
            var mapper = new SwapMapper(new PlainIcons(), new QueryHandlerTests.KeyLocalization());

            // In the sent view the other person is the candidate; in the received view it is the
            // asker, and candidate id 3 is carried over.
            var sent = mapper.MapSwapBasketDetails(dto);
            var received = mapper.MapSwapBasketDetails(dto, 3, isReceiving: true);

            Assert.Equal("Candidate", sent.PersonName);
            Assert.Equal("Asker", received.PersonName);
            Assert.Equal(3, received.SwapCandidateId);
            // ShiftType "OnCall" on the asker's side sets IsOnCall and gives exactly one ONCALL
            // icon.
            Assert.True(sent.OriginalDutyAssignment.IsOnCall);
            Assert.Equal(DutyIcon.ONCALL, sent.OriginalDutyAssignment.DutyIcons.Single().DutyIcon);
            Assert.Equal("2HoursAbbreviation 5MinutesShort", sent.ReplacementDutyAssignment.ShiftDuration);
            // A DTO with no SwapBasketDetails maps to null rather than to an empty model.
            Assert.Null(mapper.MapSwapBasketDetails(new SwapBasketDetailsDto()));
        }
    }
}
