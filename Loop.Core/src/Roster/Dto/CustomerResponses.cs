/*
 * Binds the rostering API's generic envelopes to concrete payload types. None of these classes
 * adds a member, so each one is only a closed, non-generic name for its base. The
 * CustomerResponseDetails family derives from RosterApiBaseCustomersWithResponseObject, which
 * carries the per-customer pairs. The CustomerResultResponse family derives from
 * RosterApiBaseResponseObject, which has no customer list. To add a payload, declare one more
 * empty subclass of the right base.
 */
using Loop.Core.Roster.Dto.Base;

namespace Loop.Core.Roster.Dto
{
    // The per-customer envelopes of the rostering API that the generated responses name: each
    // pairs a customer with its result ("customer", "response": {"result"}), or lists those pairs
    // under "customers", as the Base wrappers do.
    public class CustomerResponseDetailsLoopDutyRequests : RosterApiBaseCustomersWithResponseObject<LoopDutyRequests> { }
    /// <summary>
    /// The entitlement details and the entitlement list have separate envelopes because their
    /// payload types differ.
    /// </summary>
    public class CustomerResponseDetailsLoopEntitlementDetails : RosterApiBaseCustomersWithResponseObject<LoopEntitlementDetails> { }
    public class CustomerResponseDetailsLoopEntitlements : RosterApiBaseCustomersWithResponseObject<LoopEntitlements> { }
    public class CustomerResponseDetailsLoopNonEffectivePeriods : RosterApiBaseCustomersWithResponseObject<LoopNonEffectivePeriods> { }
    public class CustomerResponseDetailsLoopNonEffectiveReasons : RosterApiBaseCustomersWithResponseObject<LoopNonEffectiveReasons> { }
    public class CustomerResponseDetailsLoopOnCallDutyAssignmentCallouts : RosterApiBaseCustomersWithResponseObject<LoopOnCallDutyAssignmentCallouts> { }
    public class CustomerResponseDetailsLoopOpenRosterInfoForPerson : RosterApiBaseCustomersWithResponseObject<LoopOpenRosterInfoForPerson> { }
    public class CustomerResponseDetailsLoopOtherStaffDuties : RosterApiBaseCustomersWithResponseObject<LoopOtherStaffDuties> { }
    public class CustomerResponseDetailsLoopPersonAttendanceEvent : RosterApiBaseCustomersWithResponseObject<LoopPersonAttendanceEvent> { }
    public class CustomerResponseDetailsLoopPersonOnCallDuties : RosterApiBaseCustomersWithResponseObject<LoopPersonOnCallDuties> { }
    /// <summary>
    /// The envelope carries LoopRosterOData, the older OData shape. LoopRoster.Create turns that
    /// shape into the plain lists of duties, unavailabilities and requests, and turns null into
    /// null.
    /// </summary>
    public class CustomerResponseDetailsLoopRoster : RosterApiBaseCustomersWithResponseObject<LoopRosterOData> { }
    public class CustomerResponseDetailsLoopRuleBreakages : RosterApiBaseCustomersWithResponseObject<LoopRuleRuleBreakagesLoopRuleBreakages> { }
    public class CustomerResponseDetailsLoopTempStaffAvailabilities : RosterApiBaseCustomersWithResponseObject<LoopTempStaffAvailabilities> { }
    public class CustomerResponseDetailsLoopVacantDuties : RosterApiBaseCustomersWithResponseObject<LoopVacantDuties> { }
    public class CustomerResponseDetailsNonEffectiveDetails : RosterApiBaseCustomersWithResponseObject<NonEffectiveDetails> { }
    public class CustomerResponseDetailsRosterPeriodInfo : RosterApiBaseCustomersWithResponseObject<RosterPeriodInfo> { }
    public class CustomerResponseDetailsSolveZoAnnualLeaveCalendar : RosterApiBaseCustomersWithResponseObject<SolveZoAnnualLeaveCalendar> { }
    /// <summary>
    /// The current user's details come in two envelopes: this one wraps the OData V1 payload, and
    /// CustomerResponseDetailsUserDetails wraps UserDetails.
    /// </summary>
    public class CustomerResponseDetailsSolveZoCurrentUserDetailsODataV1 : RosterApiBaseCustomersWithResponseObject<SolveZoCurrentUserDetailsODataV1> { }
    public class CustomerResponseDetailsSolveZoEntitlements : RosterApiBaseCustomersWithResponseObject<SolveZoEntitlements> { }
    public class CustomerResponseDetailsSolveZoEntitlementsAffectedDuties : RosterApiBaseCustomersWithResponseObject<SolveZoEntitlementsAffectedDuties> { }
    public class CustomerResponseDetailsSolveZoNewsfeedDutiesOData : RosterApiBaseCustomersWithResponseObject<SolveZoNewsfeedDutiesOData> { }
    /// <summary>
    /// Where a V1 answer exists, it has its own envelope next to the earlier one. Its payload type
    /// name joins the earlier name with the V1 name, as with the rostering and team roster pairs
    /// below.
    /// </summary>
    public class CustomerResponseDetailsSolveZoNewsfeedDutiesODataV1 : RosterApiBaseCustomersWithResponseObject<SolveZoNewsfeedDutiesODataSolveZoNewsfeedDutiesODataV1> { }
    public class CustomerResponseDetailsSolveZoOrgUnitsFromTrust : RosterApiBaseCustomersWithResponseObject<SolveZoOrgUnitsFromTrust> { }
    public class CustomerResponseDetailsSolveZoOrgUnitsFromTrustV1 : RosterApiBaseCustomersWithResponseObject<SolveZoOrgUnitsFromTrustV1> { }
    public class CustomerResponseDetailsSolveZoRequestDutyOpenRosters : RosterApiBaseCustomersWithResponseObject<SolveZoRequestDutyOpenRosters> { }
    public class CustomerResponseDetailsSolveZoRequestDutyRoster : RosterApiBaseCustomersWithResponseObject<SolveZoRequestDutyRoster> { }
    public class CustomerResponseDetailsSolveZoRequestDutyVacantShifts : RosterApiBaseCustomersWithResponseObject<SolveZoRequestDutyVacantShifts> { }
    public class CustomerResponseDetailsSolveZoRosteringOData : RosterApiBaseCustomersWithResponseObject<SolveZoRosteringOData> { }
    public class CustomerResponseDetailsSolveZoRosteringODataV1 : RosterApiBaseCustomersWithResponseObject<SolveZoRosteringODataSolveZoRosteringODataV1> { }
    public class CustomerResponseDetailsSolveZoTeamRosters : RosterApiBaseCustomersWithResponseObject<SolveZoTeamRosters> { }
    public class CustomerResponseDetailsSolveZoTeamRostersV1 : RosterApiBaseCustomersWithResponseObject<SolveZoTeamRostersSolveZoTeamRostersV1> { }
    /// <summary>
    /// This is the per-customer envelope for UserDetails.
    /// </summary>
    public class CustomerResponseDetailsUserDetails : RosterApiBaseCustomersWithResponseObject<UserDetails> { }
    public class CustomerResponseDetailsVacantDutyDetails : RosterApiBaseCustomersWithResponseObject<VacantDutyDetails> { }
    /// <summary>
    /// From here on the classes use the single-result base instead of the customers list, so any
    /// customer code has to be known from the request rather than read from the answer.
    /// </summary>
    public class CustomerResultResponseActivityDetails : RosterApiBaseResponseObject<ActivityDetails> { }
    public class CustomerResultResponseAlsoAssignedDutyAssignments : RosterApiBaseResponseObject<AlsoAssignedDutyAssignments> { }
    public class CustomerResultResponseAssignedDutyDetails : RosterApiBaseResponseObject<AssignedDutyDetails> { }
    public class CustomerResultResponseDutyRequestDetails : RosterApiBaseResponseObject<DutyRequestDetails> { }
    public class CustomerResultResponseLeaveCalendar : RosterApiBaseResponseObject<LeaveCalendar> { }
    public class CustomerResultResponseLocationRosterV1 : RosterApiBaseResponseObject<LocationRosterV1> { }
    public class CustomerResultResponseLocationView : RosterApiBaseResponseObject<LocationView> { }
    public class CustomerResultResponseLoopAffectedDuties : RosterApiBaseResponseObject<LoopAffectedDuties> { }
    public class CustomerResultResponseLoopBankDuties : RosterApiBaseResponseObject<LoopBankDuties> { }
}
