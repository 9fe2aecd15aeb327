/*
 * Converts other staff members' leave periods into summaries with icons and a display date range.
 * Each summary is built first and then passed to the icon mapper, so the icon call relies on its
 * fields already being set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Leave;

namespace Loop.Core.Roster.Mappers.Implementations
{
	public class OtherStaffLeaveMapper : IOtherStaffLeaveMapper
    {
        private readonly IRosterIconMapper _rosterIconMapper;

        public OtherStaffLeaveMapper(IRosterIconMapper rosterIconMapper)
        {
            _rosterIconMapper = rosterIconMapper;
        }

        public IEnumerable<OtherStaffLeaveSummary> MapOtherStaffLeave(IList<AnnualLeaveWeekPeriod> otherStaffLeaveResponse)
        {
            return otherStaffLeaveResponse?.Select(x =>
            {
                // A missing or unknown status leaves the enum at its default value; the generic
                // TryParse used here is case-sensitive.
                Enum.TryParse<NonEffectiveStatus>(x?.Status, out var nonEffectiveStatus);

                // Missing bounds become DateTime.MinValue, whose time of day gives "00:00:00" for
                // StartTime and EndTime below.
                var startDate = x?.Start ?? new DateTime();
                var endDate = x?.End ?? new DateTime();

                var otherStaffLeaveSummary = new OtherStaffLeaveSummary
                {
                    NonEffectivePeriodId = x?.PersonNonEffectivePeriod?.Id,
                    Surname = x?.Surname,
                    Forename = x?.Forename,
                    StartDate = startDate,
                    EndDate = endDate,
                    NonEffectiveStatus = nonEffectiveStatus,
                    IsPartial = x?.IsPartial == true,
                    Name = $"{x?.Forename} {x?.Surname}",
                    ProfileImageUrl = null,
                    Grade = x?.GradeShortName,
                    IsGradeVisible = true,
                    ExternalIdentity = x?.ExternalIdentity,
                    StartTime = startDate.TimeOfDay.ToString(),
                    EndTime = endDate.TimeOfDay.ToString()
                };

                otherStaffLeaveSummary.Icons = _rosterIconMapper.GetLeaveIconKeys(otherStaffLeaveSummary)?.ToList();
                // Partial leave shows one day with its start time, then only the end time. Other
                // leave shows day and month at both ends. A null icon result leaves Icons null.
                otherStaffLeaveSummary.DatesRange = otherStaffLeaveSummary.IsPartial
                    ? $"{otherStaffLeaveSummary.StartDate:dd MMM HH:mm} - {otherStaffLeaveSummary.EndDate:HH:mm}"
                    : $"{otherStaffLeaveSummary.StartDate:dd MMM} - {otherStaffLeaveSummary.EndDate:dd MMM}";

                return otherStaffLeaveSummary;
            }).ToList() ?? new List<OtherStaffLeaveSummary>();
        }
    }
}
