/*
 * Declares the timesheet operations. Callers add, edit and delete timesheet duties and
 * unavailabilities, list available shift groups, roster periods and a week's hours assignments,
 * and load roster item details. Overtime and allowances are assigned using reason and rate lists,
 * with rates fetched per duty assignment. Some calls take a Customer, while others take only DTOs
 * or ids.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;

namespace Loop.Core.Roster.Services
{
    public interface ITimesheetsService
    {
        /// <summary>
        /// selectedRest is nullable, so callers may pass no rest value.
        /// </summary>
        Task<CommandResult<bool>> AddTimesheetAsync(Customer customer, DutyModel duty, DateTime selectedStart, DateTime selectedEnd, int? selectedRest, CancellationToken? cancellationToken = default);

        Task<CommandResult<bool>> DeleteTimesheetAsync(DutyModel groupedDutyModel, CancellationToken? cancellationToken = default);

        Task<List<AvailableShiftGroup>> GetAvailableShiftGroups(int selectedPostingId, DateTime weekStartDate, CancellationToken? cancellationToken = default);

        Task<List<IRosterItem>> GetCloudStaffTimesheetDuties(DateTime weekStart, Customer customer, CancellationToken? cancellationToken = default);

        Task<CommandResult<bool>> AddTimesheetDutyAsync(AddTimesheetDutyDto timesheetDutyDto, CancellationToken? cancellationToken = default);

        Task<List<RosterPeriodDto>> GetTimesheetRosterPeriods(CancellationToken? cancellationToken = default);

        /// <summary>
        /// Returns a Tuple whose first item holds the grouped duties for the week and whose second
        /// item is a string.
        /// </summary>
        Task<Tuple<List<GroupedDutyModel>, string>>
            GetHoursAssigmentsWeek(int postingId, DateTime weekStart, Customer customer, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Takes the feature toggles and a package name along with the item, and returns an
        /// IRosterItem in a QueryResult.
        /// </summary>
        Task<QueryResult<IRosterItem>> GetRosterItemDetailsAsync(Customer customer, IRosterItem rosterItem, List<FeatureToggle> featureToggles, string packageName, CancellationToken? cancellationToken = default);

        Task<NonEffectiveGroup> GetUnavailabilities(CancellationToken? cancellationToken = default);

        Task<CommandResult<bool>> AddTimesheetUnavailabilityAsync(AddTimesheetUnavailabilityDto timesheetUnavailabilityDto, CancellationToken? cancellationToken = default);

        Task<CommandResult<bool>> EditTimesheetUnavailabilityAsync(EditTimesheetUnavailabilityDto nonEffective, CancellationToken? cancellationToken = default);

        Task<CommandResult<bool>> EditTimesheetDutyAsync(EditTimesheetDutyDto editTimesheetDutyDto, CancellationToken? cancellationToken = default);

        Task<List<OvertimeReason>> GetOvertimeReasons(CancellationToken? cancellationToken = default);

        /// <summary>
        /// Rates are looked up per duty assignment id, and reasons are fetched without one; both
        /// allowance lookups also take a Customer.
        /// </summary>
        Task<List<OvertimeRate>> GetOvertimeRates(int dutyAssignmentId, CancellationToken? cancellationToken = default);

        Task<List<AllowanceReason>> GetAllowanceReasons(Customer customer, CancellationToken? cancellationToken = default);

        Task<List<AllowanceRate>> GetAllowanceRates(int dutyAssignmentId, Customer customer, CancellationToken? cancellationToken = default);

        Task<CommandResult<bool>> AssignAdvancedOvertimeAsync(AssignAdvancedOvertimeDto assignAdvancedOvertimeDto, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The combined call takes the overtime DTO, the allowance DTOs and two flags that say
        /// whether each part may be edited and removed.
        /// </summary>
        Task<CommandResult<bool>> AssignAdvancedOvertimeAndAward(AssignAdvancedOvertimeDto assignAdvancedOvertimeDto,
            IEnumerable<AllowanceDto> allowancesDtos, bool isAllowanceEditableAndRemovable, bool isOvertimeEditableAndRemovable,
            CancellationToken? cancellationToken = default);

        bool CanShowOtherPeoplesGrade(Customer customer);
    }
}
