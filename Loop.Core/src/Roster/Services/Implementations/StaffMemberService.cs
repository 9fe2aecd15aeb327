/*
 * Looks up an assigned staff member's unit name and standard shift name from HealthRoster
 * reference data and returns them as duty details. The two lookups start together and are awaited
 * as a group; a blank id skips its lookup and leaves that name null.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Staff;
using Loop.Core.Roster.Models.Users;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services.Implementations
{
    public class StaffMemberService : IStaffMemberService
    {
        private readonly IQueryHandler _queryHandler;
        private readonly IHealthRosterReferenceDataService _healthRosterReferenceDataService;

        public StaffMemberService(IQueryHandler queryHandler, IHealthRosterReferenceDataService healthRosterReferenceDataService)
        {
            _queryHandler = queryHandler;
            _healthRosterReferenceDataService = healthRosterReferenceDataService;
        }

        public async Task<QueryResult<StaffMemberDutyDetails>> GetStaffMemberDutyDetailsAsync(Customer customer, IAssignedStaff assignedStaff, CancellationToken? cancellationToken = null)
        {
            // No staff member means a result wrapping null details rather than an exception.
            if (assignedStaff == null)
            {
                return _queryHandler.FromResult<StaffMemberDutyDetails>(null);
            }

            var taskList = new List<Task>();
            // Placeholder tasks already completed with null, so the later awaits work even when an
            // id is blank and no lookup starts.
            Task<QueryResult<HealthRosterOrgUnit>> unitTask = Task.FromResult<QueryResult<HealthRosterOrgUnit>>(null);
            Task<QueryResult<HealthRosterStandardShift>> shiftTask = Task.FromResult<QueryResult<HealthRosterStandardShift>>(null);

            if (!string.IsNullOrWhiteSpace(assignedStaff.UnitId))
            {
                unitTask = _healthRosterReferenceDataService.GetOrgUnitByIdAsync(customer, assignedStaff.UnitId, cancellationToken);
                taskList.Add(unitTask);
            }

            if (!string.IsNullOrWhiteSpace(assignedStaff.ShiftId))
            {
                shiftTask = _healthRosterReferenceDataService.GetStandardShiftByIdAsync(customer, assignedStaff.ShiftId, cancellationToken);
                taskList.Add(shiftTask);
            }

            // Waits only for the lookups actually started; an empty list completes at once.
            await Task.WhenAll(taskList).ConfigureAwait(false);

            // Both tasks are finished here, so these awaits just take their results, or rethrow a
            // lookup failure.
            var unitTaskResult = await unitTask.ConfigureAwait(false);
            var shiftTaskResult = await shiftTask.ConfigureAwait(false);

            // Null-conditional access turns a skipped lookup or one with no data into a null name.
            var staffMemberDutyDetails = new StaffMemberDutyDetails
            {
                ActivityName = shiftTaskResult?.Data?.Name,
                ResourceUnit = unitTaskResult?.Data?.Name
            };

            return _queryHandler.FromResult(staffMemberDutyDetails);
        }
    }
}
