/*
 * Declares one asynchronous call that takes a leave type and returns the refreshed leave
 * entitlement models as a sequence.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Leave;

namespace Loop.App.ViewModels.Leave.Abstractions
{
    public interface ILeaveLandingSectionViewModel
    {
        Task<IEnumerable<LeaveEntitlementModel>> RefreshAndGetEntitlementsAsync(
            LeaveType leaveType);
    }
}
