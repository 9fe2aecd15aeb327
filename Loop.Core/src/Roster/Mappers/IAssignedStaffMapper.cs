/*
 * Contract for turning several kinds of staffing payloads (assigned people, duty resources, team
 * roster assignments, location view assignments and other staff) into the app's AssignedPerson and
 * DutyResourceModel types. Most overloads take AppFeatures and a canShowOtherPeoplesGrade flag,
 * while MapTeamAssignedStaff takes an explicit grade string and visibility flag instead.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Users;
using System.Collections.Generic;
using AppFeatures = Loop.Core.Features.AppFeatures;
using AssignedPerson = Loop.Core.Roster.Models.Users.AssignedPerson;

namespace Loop.Core.Roster.Mappers
{
    public interface IAssignedStaffMapper
    {
        List<AssignedPerson> MapAssignedStaff(IList<SolveZoAssignedPerson> assignedPeople);
        IEnumerable<DutyResourceModel> MapDutyResources(IList<SolveZoDutyResourcesSolveZoDutyResourcesV1> dutyResources, DutyModel duty);
        List<DutyResourceModel> MapTeamAssignedStaff(SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1 dutyDuty, string grade, bool isGradeVisible);
        List<DutyResourceModel> MapAssignedStaff(IRosterItem rosterItem, AlsoAssignedDutyAssignments alsoAssignedDutyAssignments, AppFeatures appFeatures, bool canShowOtherPeoplesGrade);
        List<DutyResourceModel> MapAssignedStaff(DutyModel dutyModel, ActivityDetails activityDetails, AppFeatures appFeatures, bool canShowOtherPeoplesGrade);
        /// <summary>
        /// Maps one assignment at a time and needs the enclosing duty and activity as context.
        /// </summary>
        DutyResourceModel MapLocationDutyResource(LocationViewDutyAssignment assigned, LocationViewDuty duty, LocationViewActivity activity, AppFeatures appFeatures, bool canShowOtherPeoplesGrade);
        IEnumerable<DutyResourceModel> MapOtherStaff(IList<LoopOtherStaffPerson> otherStaff, LoopOtherStaffDuty otherStaffDuty, AppFeatures appFeatures, bool canShowOtherPeoplesGrade);
    }
}
