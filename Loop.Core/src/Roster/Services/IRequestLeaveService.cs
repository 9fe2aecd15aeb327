/*
 * Declares the contract for requesting leave. Reasons for an entitlement and the duties affected
 * in a date range are fetched asynchronously for a customer. A RequestLeaveInfo is built
 * synchronously from the entitlement and the health roster settings, and is then submitted with a
 * LeaveType.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Leave;

namespace Loop.Core.Roster.Services
{
    public interface IRequestLeaveService
    {
        Task<QueryResult<IEnumerable<LeaveReasonModel>>> GetLeaveReasonsAsync(Customer customer, LeaveEntitlementModel entitlement, CancellationToken? cancellationToken = default);

        Task<QueryResult<IEnumerable<LeaveGroupedAffectedDuties>>> GetAffectedDutiesForPeriodAsync(Customer customer, DateTime startDate,
            DateTime endDate, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Takes no Customer or token, and its result is the RequestLeaveInfo that
        /// SubmitLeaveRequestAsync expects.
        /// </summary>
        RequestLeaveInfo GetRequestLeaveInfo(LeaveEntitlementModel entitlement, HealthRosterSettings healthRosterSettings);

        Task<CommandResult<bool>> SubmitLeaveRequestAsync(Customer customer, RequestLeaveInfo requestLeaveInfo, LeaveType leaveType, CancellationToken? cancellationToken = default);
    }
}
