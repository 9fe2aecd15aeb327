/*
 * Declares leave entitlement operations in two kinds. Synchronous helpers decide what an
 * entitlement view can show, build chart models, sort entitlements, list years and compute episode
 * statistics. Asynchronous members read entitlement periods, details, episodes and annual leave
 * allocation, and remove or cancel an episode by its non-effective id. None of the synchronous
 * members take a Customer, while all the asynchronous ones take a Customer and an optional
 * cancellation token.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Enums;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.HealthRoster;
using Loop.Core.Roster.Models.Leave;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface ILeaveService
    {
        bool CanViewLeavePerQuarter(LeaveEntitlementModel entitlement);
        bool CanViewEntitlementBreakdown(LeaveEntitlementModel entitlement);
        RosterYearModel GetCurrentFinancialYear();
        IEnumerable<RosterYearModel> GetValidYearsForLeavePeriods();
        /// <summary>
        /// isDays is a nullable bool with no default, so callers must pass it even when it is null.
        /// healthRosterSettings is also required here, unlike the optional one in
        /// GetAnnualLeaveAllocationForPeriodAsync.
        /// </summary>
        Task<QueryResult<IEnumerable<LeaveEntitlementModel>>> GetEntitlementPeriodsForReasonGroupAsync(Customer customer, DateTime date, NonEffectiveReasonGroup reasonGroup, HealthRosterSettings healthRosterSettings, bool? isDays, CancellationToken? cancellationToken = null);
        Task<QueryResult<LeaveEntitlementDetailsModel>> GetEntitlementDetailsAsync(Customer customer, LeaveEntitlementModel entitlement, bool? isDays = null, CancellationToken? cancellationToken = null);
        LeaveEntitlementChartModel GetLeaveEntitlementChartModel(LeaveEntitlementModel entitlement);
        Task<QueryResult<IEnumerable<LeaveEntitlementEpisodeModel>>> GetEpisodesForEntitlementPeriodAsync(Customer customer, LeaveEntitlementModel entitlement, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Takes a List, not an IEnumerable, so results from GetEpisodesForEntitlementPeriodAsync
        /// must be converted before they are passed in.
        /// </summary>
        LeaveEntitlementEpisodesStatistics GetEpisodesStatistics(List<LeaveEntitlementEpisodeModel> episodes);
        /// <summary>
        /// Takes an episode and returns an episode model in a QueryResult. GetEpisodeDetailsAsync
        /// also needs a posting id, given as a string.
        /// </summary>
        Task<QueryResult<LeaveEntitlementEpisodeModel>> GetEpisodeRuleBreakagesAsync(Customer customer, LeaveEntitlementEpisodeModel episode, CancellationToken? cancellationToken = null);
        Task<QueryResult<LeaveEntitlementEpisodeModel>> GetEpisodeDetailsAsync(Customer customer, LeaveEntitlementEpisodeModel episode, string postingId, CancellationToken? cancellationToken = null);
        List<LeaveEntitlementModel> GetSortedEntitlements(IEnumerable<LeaveEntitlementModel> entitlements);
        Task<QueryResult<AnnualLeaveAllocationForPeriod>> GetAnnualLeaveAllocationForPeriodAsync(Customer customer, DateTime startDate, DateTime endDate, LeaveEntitlementModel entitlement, HealthRosterSettings healthRosterSettings = null, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Both commands identify the episode by a string non-effective id, not by an episode
        /// model, and report a bool inside a CommandResult.
        /// </summary>
        Task<CommandResult<bool>> RemoveEpisodeAsync(Customer customer, string nonEffectiveId, CancellationToken? cancellationToken = null);
        Task<CommandResult<bool>> CancelEpisodeAsync(Customer customer, string nonEffectiveId, CancellationToken? cancellationToken = null);
        IEnumerable<OtherLeaveTypeModel> GetOtherLeaveTypes();
    }
}
