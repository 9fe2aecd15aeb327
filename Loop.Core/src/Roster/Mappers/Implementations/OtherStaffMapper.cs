/*
 * Maps other staff entries into pairs of a duty summary and its assigned people. The people are
 * handled by the assigned staff mapper and the duty by MapOtherAssignedStaffDuty.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.RequestDuty;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class OtherStaffMapper : IOtherStaffMapper
    {
        private readonly IAssignedStaffMapper _assignedStaffMapper;

        public OtherStaffMapper(IAssignedStaffMapper assignedStaffMapper)
        {
            _assignedStaffMapper = assignedStaffMapper;
        }

        /// <summary>
        /// The list is materialized, and a null input gives an empty list.
        /// </summary>
        public List<OtherStaff> MapOtherStaff(IList<SolveZoOtherStaff> otherStaffResponse)
        {
            return otherStaffResponse?.Select(x=> new OtherStaff
            {
                OtherAssignedStaffDuty =  MapOtherAssignedStaffDuty(x?.OtherStaffDuty),
                AssignedStaff = _assignedStaffMapper.MapAssignedStaff(x?.AssignedPeople?.SolveZoAssignedPerson)
            }).ToList() ?? new List<OtherStaff>();
        }

       /// <summary>
       /// Returns an object even when the input is null. A missing Start or End is replaced by the
       /// invariant-culture text of DateTime.MinValue before parsing, and only the date part is
       /// kept. Text that DateTime.Parse cannot read throws FormatException. The other fields are
       /// copied as they are.
       /// </summary>
       public OtherAssignedStaffDuty MapOtherAssignedStaffDuty(OtherAssignedStaffOtherStaffDuty otherAssignedStaffDutyResponse)
       {
           return new OtherAssignedStaffDuty
           {
               StartDate =  DateTime.Parse(otherAssignedStaffDutyResponse?.Start ?? DateTime.MinValue.ToString(CultureInfo.InvariantCulture)).Date,
               EndDate = DateTime.Parse(otherAssignedStaffDutyResponse?.End ?? DateTime.MinValue.ToString(CultureInfo.InvariantCulture)).Date,
               ActivityFullName = otherAssignedStaffDutyResponse?.ActivityFullName,
               ActivityName = otherAssignedStaffDutyResponse?.ActivityName,
               ShiftId = otherAssignedStaffDutyResponse?.ShiftID,
               WorkTime = otherAssignedStaffDutyResponse?.WorkTime,
               RestTime = otherAssignedStaffDutyResponse?.RestTime,
               WorkUnit = otherAssignedStaffDutyResponse?.WorkUnit,
               AssignmentUnit = otherAssignedStaffDutyResponse?.AssignmentUnit,
               PersonName = otherAssignedStaffDutyResponse?.PersonName,
               PersonSurname = otherAssignedStaffDutyResponse?.PersonSurname,
               PersonGrade = otherAssignedStaffDutyResponse?.PersonGrade,
           };
       }
    }
}
