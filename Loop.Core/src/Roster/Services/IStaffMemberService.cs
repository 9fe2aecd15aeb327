/*
 * Declares one query that loads duty details for an assigned staff member of a customer, wrapped
 * in a QueryResult.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Staff;
using Loop.Core.Roster.Models.Users;

namespace Loop.Core.Roster.Services
{
    public interface IStaffMemberService
    {
        Task<QueryResult<StaffMemberDutyDetails>> GetStaffMemberDutyDetailsAsync(Customer customer, IAssignedStaff assignedStaff, CancellationToken? cancellationToken = default);
    }
}
