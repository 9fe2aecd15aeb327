/*
 * Maps a customer's entitlement periods for one non-effective reason group into
 * LeaveEntitlementModel items, then expands a chosen entitlement with its details response. Both
 * steps take HealthRosterSettings.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Leave;
using System.Collections.Generic;

namespace Loop.Core.Roster.Mappers
{
    public interface ILeaveEntitlementMapper
    {
        IEnumerable<LeaveEntitlementModel> MapEntitlementPeriods(Customer customer, NonEffectiveReasonGroup reasonGroup, IList<LoopEntitlement> entitlements, HealthRosterSettings healthRosterSettings);

        LeaveEntitlementDetailsModel MapEntitlementDetails(EntitlementDetailsDto entitlementDetailsResponse, LeaveEntitlementModel entitlement, HealthRosterSettings healthRosterSettings);
    }
}
