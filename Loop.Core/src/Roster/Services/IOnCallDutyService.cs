/*
 * Declares on-call duty and call-out operations for a customer. It covers three async setting
 * checks with optional HealthRosterSettings, and reads of grouped and on-call duties by month or
 * start date. It also reads call-out types, times, rates and reasons, and adds, deletes, saves and
 * edits call-out assignments. Identifiers vary in type: postingId and assignmentId are ints, while
 * dutyAssignmentId is a string.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.CallOuts;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Models.CallOuts;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.HealthRoster;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IOnCallDutyService
    {
        /// <summary>
        /// Read-only, so callers can read this count but never set it through the interface.
        /// </summary>
        int MaximumCallOutsToAdd { get; }
        /// <summary>
        /// Each of these three flag checks returns a plain bool and accepts HealthRosterSettings,
        /// which defaults to null.
        /// </summary>
        Task<bool> UseDefaultRateAndReasonAsync(Customer customer, HealthRosterSettings healthRosterSettings = null, CancellationToken? cancellationToken = null);
        Task<bool> EnableCalloutsAsIndividualDuties(Customer customer, HealthRosterSettings healthRosterSettings = null, CancellationToken? cancellationToken = null);
        Task<bool> EnableAssigningCallOutsInFuture(Customer customer, HealthRosterSettings healthRosterSettings = null, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Month and year are separate ints rather than a DateTime, while GetOnCallDutiesAsync
        /// takes a start date instead.
        /// </summary>
        Task<QueryResult<IEnumerable<GroupedDutyModel>>> GetGroupedDutiesForOnCallsAsync(Customer customer, int month, int year, CancellationToken? cancellationToken = null);
        Task<QueryResult<IEnumerable<GroupedOnCallDuty>>> GetGroupedOnCallDutiesAsync(Customer customer, int month, int year, CancellationToken? cancellationToken = null);
        /// <summary>
        /// The bool comes after the cancellation token, so passing calloutAsIndividualDuty by
        /// position also needs a token value.
        /// </summary>
        Task<QueryResult<IEnumerable<OnCallDuty>>> GetOnCallDutiesAsync(Customer customer, DateTime from, CancellationToken? cancellationToken = null, bool calloutAsIndividualDuty = false);
        /// <summary>
        /// Returns a bare List with no QueryResult. Both setting flags are required arguments here,
        /// unlike the settings-based checks above.
        /// </summary>
        Task<List<GroupedDutyModel>> GetGroupedCallOuts(Customer customer, DateTime from, bool calloutAsIndividualDuty, bool assignCallOutInFutureSetting, CancellationToken? cancellationToken = null);
        Task<CallOut> GetCallOutAdditionalInformationAsync(Customer customer, CallOut callOut, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Unlike its neighbours, this takes no Customer, and its cancellation token has no
        /// default, so callers must pass one, even if null.
        /// </summary>
        Task<IEnumerable<CallOutType>> GetCallOutTypesAsync(int postingId, DateTime from, int duration, CancellationToken? cancellationToken);
        Task<QueryResult<IEnumerable<CallOutTime>>> GetCallOutTimesAsync(Customer customer, int assignmentId, CancellationToken? cancellationToken = null);
        /// <summary>
        /// The token has no default, and the whole call-out is passed as one DTO.
        /// </summary>
        Task<CommandResult> AddCallOutDutyAssignment(CallOutDto callOut, CancellationToken? cancellationToken);
        /// <summary>
        /// Takes an int duty id and a short lockVersion, while SaveCallOutAsync and
        /// GetRatesAndReasonsAsync take the assignment id as a string.
        /// </summary>
        Task<CommandResult> DeleteCallOutDutyAssignment(int dutyID, short lockVersion, CancellationToken? cancellationToken = null);
        Task<CommandResult> SaveCallOutAsync(Customer customer, List<CallOutTime> callOuts, string dutyAssignmentId, CancellationToken? cancellationToken = null);
        Task<QueryResult<RatesReasons>> GetRatesAndReasonsAsync(Customer customer, string dutyAssignmentId, CancellationToken? cancellationToken = null);
        Task<CommandResult<bool>> EditCallOutAsync(EditCallOutDto editCallOutDto, CancellationToken? cancellationToken = null);
    }
}
