/*
 * Declares the duty swap workflow for a customer. A requester creates a basket from a posting and
 * duty assignment, starts a candidate search, reads the search summary and candidate details, can
 * assess proposed swaps and sends a request to a candidate. Baskets are then listed by status on
 * the requesting and receiving sides, where they are accepted, declined or cancelled. Mutating
 * calls take short lock versions beside the basket and recipient ids. Candidate filter settings
 * are stored per customer and unit.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Models.Swaps.SwapsPotentialCandidates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface ISwapService
    {
        /// <summary>
        /// Filters by a list of status strings; GetReceivedSwapBaskets has the same shape for the
        /// receiving side.
        /// </summary>
        Task<QueryResult<ObservableCollection<SwapBasket>>> GetRequestedSwapBaskets(Customer customer, List<string> swapStatuses, CancellationToken? cancellationToken = default);

        Task<QueryResult<SwapBasketDetails>> GetRequestingSwapBasketDetails(Customer customer, int basketId, CancellationToken? cancellationToken = default);

        Task<QueryResult<ObservableCollection<SwapBasket>>> GetReceivedSwapBaskets(Customer customer, List<string> swapStatuses, CancellationToken? cancellationToken = default);

        Task<QueryResult<SwapBasketDetails>> GetReceivingSwapBasketDetails(Customer customer, int basketId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Synchronous, and returns a plain bool rather than a QueryResult.
        /// </summary>
        bool IsSwapFunctionEnabled(Customer customer);

        /// <summary>
        /// Accept and decline share one signature: recipient id and its lock version, basket id and
        /// its lock version, then the token and an optional note.
        /// </summary>
        Task<CommandResult<bool>> AcceptSwapRequest(int swapRecipientId, short swapRecipientLockVersion, int basketId, short basketLockVersion,
            CancellationToken? cancellationToken = default, string swapNote = null);

        Task<CommandResult<bool>> DeclineSwapRequest(int swapRecipientId, short swapRecipientLockVersion, int basketId, short basketLockVersion,
            CancellationToken? cancellationToken = default, string swapNote = null);

        /// <summary>
        /// Needs only the basket id and version, unlike CancelSwapRequestAsRecipient, which also
        /// takes the recipient's id and version.
        /// </summary>
        Task<CommandResult<bool>> CancelAndDeleteSwapRequest(int swapBasketId, short swapBasketLockVersion,
            CancellationToken? cancellationToken = default, string swapNote = null);

        Task<CommandResult<bool>> CancelSwapRequestAsRecipient(int swapRecipientId, short swapRecipientLockVersion, int basketId,
            short basketLockVersion, CancellationToken? cancellationToken = default, string swapNote = null);

        /// <summary>
        /// Returns only a success flag, not the new basket's id.
        /// </summary>
        Task<CommandResult<bool>> CreateSwapBasketAndStartSearch(int postingId, int dutyAssignmentId, CancellationToken? cancellationToken = default);

        Task<QueryResult<SwapCandidatesSearchSummary>> GetSwapCandidatesSearchSummary(int swapBasketId, Customer customer, CancellationToken? cancellationToken = default);

        Task<CommandResult<bool>> AbandonSwapBasket(int swapBasketId, short swapBasketLockVersion, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Looks up by candidate id, whereas the other detail queries take a basket id.
        /// </summary>
        Task<QueryResult<SwapBasketDetails>> GetCandidateSwapBasketDetails(Customer customer, int swapCandidateId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Order differs from accept and decline: the candidate id sits between the basket id and
        /// the basket's lock version.
        /// </summary>
        Task<CommandResult<bool>> SendSwapRequest(int swapBasketId, int swapCandidateId, short swapBasketLockVersion,
            CancellationToken? cancellationToken = default, string note = null);

        bool IsDutySwapsEligible(IRosterItem selectedDutyAssignment);

        Task<QueryResult<SwapBasketsSummaryData>> GetSwapBasketsSummary(Customer customer, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Assesses several candidate ids in one call against one recipient posting.
        /// </summary>
        Task<QueryResult<ProposedSwapAssessments>> GetAssessProposedSwap(Customer customer, int swapBasketID, List<int> swapCandidateIds, int recipientPostingId, CancellationToken? cancellationToken = default);

        Task<QueryResult<FilterDetails>> SwapCandidateFilters(Customer customer, int unitId, DateTime from, DateTime to, CancellationToken? cancellationToken = default);

        Task<QueryResult<OrgUnitSwapsConfiguration>> OrgUnitSwapDates(Customer customer, int unitId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// Save, Get and Clear share the customer and unit key and return no result wrapper.
        /// </summary>
        Task SaveFilterSettingsAsync(Customer customer, int unitId, IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue> savedFilters);

        Task<IDictionary<SwapCandidateDutiesFilterSettingType, KeyValue>> GetFilterSettingsAsync(Customer customer, int unitId);

        Task ClearFilterSettingsAsync(Customer customer, int unitId);

        ObservableCollection<SwapCandidateDutiesSetting> DefaultSettings(Customer customer, CancellationToken? cancellationToken = default);
    }
}
