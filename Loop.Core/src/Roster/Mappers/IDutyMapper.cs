/*
 * Central contract for turning roster payloads into roster items: assigned duties, duty requests,
 * non-effectives, availabilities, cancelled and denied items, public holidays, and bank or cloud
 * staff duties. Lists are mapped first into summary models. Detail methods then take an existing
 * IRosterItem plus a details payload and return the resulting item, so a detail call needs its
 * summary item first. The Duty alias points at the cloud staff DTO, not at the Models.Duties
 * types.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.CloudStaffModels;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Personal;
using System.Collections.Generic;
using AppFeatures = Loop.Core.Features.AppFeatures;
using Duty = Loop.Core.Roster.Dto.CloudStaffModels.Duty;

namespace Loop.Core.Roster.Mappers
{
    public interface IDutyMapper
    {
        DutyModel MapAssignedDuty(SolveZoTeamRosterAssignmentSolveZoTeamRosterAssignmentV1 duty, string grade, bool isGradeVisible);
        DutyModel MapNonEffective(SolveZoNonEffectiveDetailsSolveZoNonEffectiveDetailsV1 nonEffective);

        List<DutyModel> MapAssignedDuties(IList<LoopDutyAssignmentsLoopDutyAssignment> dutyAssignments, AppFeatures appFeatures);

        List<AssignedDutyForPerson> MapAssignedDuties(IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> assignedDuties);

        List<NonEffectiveForPerson> MapNonEffective(IList<SolveZoNonEffectivesODataSolveZoNonEffectivesODataV1> nonEffective);

        List<CancelledAssignmentForPerson> MapCancelledAssignments(IList<SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1> cancelledAssignments);

        List<DeniedRequestForPerson> MapDeniedRequests(IList<SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1> deniedDutyRequests);

        IEnumerable<IRosterItem> MapDutyRequestForPerson(IList<LoopDutyRequest> dutyRequests);

        List<AvailabilityForPerson> MapAvailabilities(IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> availabilitiesForPerson);

        List<UnAvailabilityForPerson> MapUnAvailabilities(IList<SolveZoAvailabilitiesODataSolveZoAvailabilitiesV1> unAvailabilitiesForPerson);
        List<PublicHoliday> MapPublicHolidays(IList<SolveZoPublicHolidaySolveZoPublicHolidayV1> solveZoPublicHolidays);

        /// <summary>
        /// mapLocation defaults to true; pass false to skip location mapping for this assignment.
        /// </summary>
        IRosterItem MapAssignedDuty(LoopDutyAssignmentsLoopDutyAssignment dutyAssignment, AppFeatures appFeatures, bool mapLocation = true);

        IRosterItem MapDutyRequest(LoopDutyRequest dutyRequest);
        NonEffectiveForPerson MapNonEffective(LoopNonEffective nonEffective);

        /// <summary>
        /// All optional arguments default to null or false. isTimesheet and isPayPeriodConfirmation
        /// select the timesheet and pay period confirmation variants of the mapping.
        /// </summary>
        IRosterItem MapAssignedDutyDetails(IRosterItem rosterItem,
            AssignedDutyDetails assignedDutyDetails,
            AppFeatures appFeatures,
            HealthRosterSettings healthRosterSettings = null,
            List<FeatureToggle> featureToggles = null,
            string packageName = null,
            bool isTimesheet = false,
            bool isPayPeriodConfirmation = false
            );

        /// <summary>
        /// Both flags default to false, so ordinary duty request callers can leave them out.
        /// </summary>
        IRosterItem MapDutyRequestDetails(IRosterItem rosterItem, DutyRequestDetails dutyRequestDetails, bool isRequestDuty = false, bool isEacRequest = false);

        NonEffectiveForPerson MapNonEffectiveDetails(IRosterItem rosterItem, NonEffectiveDetails nonEffectiveDetails);

        /// <summary>
        /// Works on a whole list and returns a list, so it runs after the individual items are
        /// mapped; isTimesheet defaults to false.
        /// </summary>
        List<IRosterItem> AddNonEffectiveMultiDays(List<IRosterItem> rosterItems, bool isTimesheet = false);

        NonEffectiveForPerson CloneNonEffective(NonEffectiveForPerson nonEffective);

        NonEffectiveForPersonDetails MapNonEffectiveDetails(NonEffectiveDetails result);

        /// <summary>
        /// dutiesPartOfBlockMapping defaults to false. The customer code and the local cloud staff
        /// booking flag are passed with every mapping call.
        /// </summary>
        IEnumerable<BankDuty> MapBankDuties(
            IEnumerable<LoopVacantBankDutyDetails> loopVacantBankDuties,
            AppFeatures appFeatures,
            Models.HealthRoster.HealthRosterSettings healthRosterSettings,
            string customerCode,
            bool canBookLocalCloudStaffDuties,
            bool dutiesPartOfBlockMapping = false);

        /// <summary>
        /// Parallel to MapBankDuties but for cloud staff results. It also needs the grade and grade
        /// type lists, and it takes customerCode before appFeatures.
        /// </summary>
        IEnumerable<BankDuty> MapCloudStaffDuties(
            PagedResultUnfilledCloudDuty cloudStaffDuties,
            string customerCode,
            AppFeatures appFeatures,
            bool canBookLocalCloudStaffDuties,
            List<Models.Grades.Grade> grades,
            List<Models.Grades.GradeType> gradeTypes,
            bool dutiesPartOfBlockMapping = false
        );

        IRosterItem MapCloudStaffAssignedDuty(Duty cloudStaffdutyAssignment, AppFeatures appFeatures);
        IRosterItem MapCloudStaffTimesheetAssignedDuty(Duty cloudStaffdutyAssignment, AppFeatures appFeatures);

        BankDutyCostModel MapBankDutyCost(BankDutyCost bankDutyCost);

        /// <summary>
        /// Produces the display text for a duty's cost from a BankDutyCostModel, such as the one
        /// MapBankDutyCost returns.
        /// </summary>
        string MapDutyCostValue(BankDutyCostModel assignedDutyBankDutyCost, AppFeatures appFeatures);
    }
}
