/*
 * Declares reads of a person's pay-period confirmations, current and historical over a date range.
 * It also reads the roster behind them in several shapes and offers one command to agree or
 * disagree with a confirmation. The first three calls take no Customer, while the roster reads do.
 * Every roster read that has validApprovalStatus defaults it to true.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.PersonPayPeriodConfirmations;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IPersonPayPeriodConfirmationsService
    {
        Task<PersonPayPeriodConfirmationsContract> GetPersonPayPeriodConfirmations(CancellationToken? cancellationToken = null);
        Task<PersonPayPeriodConfirmationsContract> GetPersonHistoricalPayPeriodConfirmations(
            DateTime from, DateTime to, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Takes only a token and returns a date-range contract.
        /// </summary>
        Task<PersonHistoricalPayPeriodConfirmationsDateRangeContract> GetPersonHistoricalPayPeriodConfirmationsDateRange(
            CancellationToken? cancellationToken = null);
        /// <summary>
        /// Returns a LoopRoster directly, not wrapped in a QueryResult.
        /// </summary>
        Task<LoopRoster> GetPersonPayPeriodConfirmationsRoster(Customer customer, DateTime from, DateTime to, bool validApprovalStatus = true, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Unlike GetPersonPayPeriodConfirmationsRoster, this takes an int postingId first and
        /// wraps the roster items in a QueryResult.
        /// </summary>
        Task<QueryResult<IEnumerable<IRosterItem>>> PersonPayPeriodConfirmationsRoster(
            int postingId, Customer customer, DateTime from, DateTime to,
            bool validApprovalStatus = true, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Returns a bare List, and customer comes after the posting id and week range here.
        /// </summary>
        Task<List<GroupedDutyModel>> GetPersonPayPeriodConfirmationsRosterItems(
            int postingId, DateTime weekStart, DateTime weekEnd,
            Customer customer, bool validApprovalStatus = true, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes no postingId and has no validApprovalStatus flag.
        /// </summary>
        Task<List<IRosterItem>> GetCloudStaffPersonPayPeriodConfirmationDuties(DateTime weekStart, DateTime weekEnd, Customer customer, CancellationToken? cancellationToken = null);
        /// <summary>
        /// A single DTO argument carries the whole request, and the outcome is a bool inside a
        /// CommandResult.
        /// </summary>
        Task<CommandResult<bool>> AgreeDisagreePersonPayPeriodConfirmationAsync(AgreeDisagreePersonPayPeriodConfirmationDto agreeDisagreePersonPayPeriodConfirmationDto,
            CancellationToken? cancellationToken = null);

    }
}
