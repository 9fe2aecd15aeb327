/*
 * Maps other staff members' duties into display models. The people on each duty are handled by the
 * assigned staff mapper and the duration text by the common mapper. Each duty then names its
 * in-charge person, taken from that mapped staff list.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Framework.Core.Common;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class OtherStaffDutyMapper : IOtherStaffDutyMapper
    {
        private readonly IAssignedStaffMapper _assignedStaffMapper;
        private readonly IRosterCommonMapper _rosterCommonMapper;

        public OtherStaffDutyMapper(IAssignedStaffMapper assignedStaffMapper, IRosterCommonMapper rosterCommonMapper)
        {
            _assignedStaffMapper = assignedStaffMapper;
            _rosterCommonMapper = rosterCommonMapper;
        }

		/// <summary>
		/// The result is materialized, and a null input gives an empty list. Work and rest minutes
		/// default to 0, but the formatted text is built from the raw nullable values.
		/// ActivityProfileName falls back to ShiftName, and a null staff result becomes an empty
		/// collection.
		/// </summary>
		public IEnumerable<OtherStaffDutyModel> MapOtherStaffDuties(IList<LoopOtherStaffDuty> otherStaffDuties, AppFeatures appFeatures, bool canShowOtherPeoplesGrade)
		{
            return otherStaffDuties?.Select(x =>
            {
                var otherStaffDuty = new OtherStaffDutyModel
                {
                    ShiftName = x?.ShiftName,
                    ShiftWorkTime = x?.ShiftWorkTime ?? 0,
                    ShiftRestTime = x?.ShiftRestTime ?? 0,
                    ShiftStartTime = x?.ShiftStartTime,
                    ShiftEndTime = x?.ShiftEndTime,
                    WorkTimeFormatted = this._rosterCommonMapper.FormatTimeDuration(x?.ShiftWorkTime),
                    RestTimeFormatted = this._rosterCommonMapper.FormatTimeDuration(x?.ShiftRestTime),
                    ShiftStartEndTime = $"{x?.ShiftStartTime} - {x?.ShiftEndTime}",
                    RequirementName = x?.RequirementName,
                    TeamName = x?.TeamName,
                    ActivityProfileName = x?.ActivityProfileName ?? x?.ShiftName,
                    AssignedStaff = new ObservableRangeCollection<DutyResourceModel>(this._assignedStaffMapper.MapOtherStaff(x?.LoopOtherStaffPersons, x, appFeatures, canShowOtherPeoplesGrade) ?? new List<DutyResourceModel>()),
                    IsPriority = x?.HasPriorityRequest ?? false
                };
                // Takes the FullName of the first assigned person marked InCharge; stays null when
                // nobody is.
                otherStaffDuty.AssignedPersonName = otherStaffDuty.AssignedStaff
                    .FirstOrDefault(d => d.InCharge)
                    ?.FullName;

                return otherStaffDuty;
            }).ToList() ?? new List<OtherStaffDutyModel>();
        }
	}
}
