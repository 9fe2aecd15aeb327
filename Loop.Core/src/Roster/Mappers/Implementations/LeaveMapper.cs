/*
 * Turns a leave calendar response into one summary per week, handing each week's de-duplicated,
 * start-ordered periods to the injected other-staff mapper, and wraps a non-effective id into a
 * remove or a cancel command.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Leave;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Loop.Core.Roster.Mappers.Implementations
{
    using Loop.Core.Utilities;
    public class LeaveMapper : ILeaveMapper
    {
        // Fields
        private readonly IOtherStaffLeaveMapper _otherStaffLeaveMapper;

        // Constructors
        public LeaveMapper(IOtherStaffLeaveMapper otherStaffLeaveMapper)
        {
            _otherStaffLeaveMapper = otherStaffLeaveMapper;
        }

        // Methods
        public AnnualLeaveAllocationForPeriod MapAnnualLeaveAllocation(
            LeaveCalendar annualLeaveAllocationResponse)
        {
            // A null response or no weeks gives an empty summary list, never null.
            var annualLeaveAllocationForPeriod = new AnnualLeaveAllocationForPeriod
            {
                PostingId = annualLeaveAllocationResponse?.Posting?.Id,
                AnnualLeaveWeekSummaries =
                annualLeaveAllocationResponse?.Weeks
                    ?.Select(
                        x =>
                        {
                            // A week with no start uses DateTime's default for both StartOfWeek
                            // and Date.
                            var startOfWeek = x?.StartOfWeek ?? default;
                            // Each week's periods are reduced to one per non-effective period id,
                            // then sorted by start, where a missing start sorts as DateTime's
                            // default, ahead of any real date. A week with no periods passes an
                            // empty list to the other-staff mapper.
                            return new AnnualLeaveWeekSummary()
                            {
                                PostingId = x?.Posting?.Id,
                                StartOfWeek = startOfWeek,
                                Date = startOfWeek.ToString("dd MMMM yyyy"),
                                AnnualLeavePercentage = Math.Round(x?.AnnualLeavePercentage ?? 0, 2),
                                OtherStaffLeaveSummaries =
                                _otherStaffLeaveMapper
                                    .MapOtherStaffLeave(
                                        (x?.WeekPeriods ?? new List<AnnualLeaveWeekPeriod>())
                                            .DistinctBy(w => w.PersonNonEffectivePeriod?.Id)
                                            .OrderBy(w => w.Start ?? default)
                                            .ToList())
                            };
                        })
                        ?? new List<AnnualLeaveWeekSummary>()
            };
            // The summaries come from a Select with no ToList, so the weeks are mapped, and the
            // other-staff mapper called again, each time the summaries are enumerated.
            return annualLeaveAllocationForPeriod;
        }

        public RemoveNonEffectiveCommandDto MapRemoveNonEffectiveCommand(string nonEffectiveId)
        {
            // The command carries only the id, passed through as given, null included.
            return new RemoveNonEffectiveCommandDto
            {
                Id = nonEffectiveId
            };
        }

        public CancelNonEffectiveCommandDto MapCancelNonEffectiveCommand(string nonEffectiveId)
        {
            // Built the same way as the remove command; only the DTO type differs.
            return new CancelNonEffectiveCommandDto
            {
                Id = nonEffectiveId
            };
        }
    }
}
