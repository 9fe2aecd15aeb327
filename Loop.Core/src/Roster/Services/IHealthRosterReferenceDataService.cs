/*
 * Declares reference data lookups for a customer: standard shifts and org units by string id,
 * grade types, grades and duty cancel reasons, plus several feature flags. Most reads take a
 * refresh flag with no default. Two members, named for clearing cached grade types and cached
 * cancel reasons, take no arguments and return a bare Task.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Grades;
using Loop.Core.Roster.Models.HealthRoster;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface IHealthRosterReferenceDataService
    {
        Task<QueryResult<HealthRosterStandardShift>> GetStandardShiftByIdAsync(Customer customer, string shiftId, CancellationToken? cancellationToken = null);
        Task<QueryResult<HealthRosterOrgUnit>> GetOrgUnitByIdAsync(Customer customer, string unitId, CancellationToken? cancellationToken = null);
        Task<QueryResult<List<GradeType>>> GetGradeTypesAsync(Customer customer, bool refresh, CancellationToken? cancellationToken = null);        
        Task<QueryResult<List<Grade>>> GetGradesAsync(Customer customer, bool refresh, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Takes no customer, unlike the getters, and returns no result, so the signature gives
        /// callers no way to see whether anything was cleared.
        /// </summary>
        Task ClearCachedGradeTypesAsync();
        Task<QueryResult<IEnumerable<CancelDutyReason>>> GetDutyCancelReasonsAsync(Customer customer, bool refresh, CancellationToken? cancellationToken = null);
        Task ClearCachedDutyCancelReasonsAsync();
        /// <summary>
        /// Unlike the customer lookups above, these flag reads take no Customer argument.
        /// </summary>
        Task<QueryResult<bool>> CanEnterSicknessLeave(bool refresh, CancellationToken? cancellationToken = null);
        Task<QueryResult<FeatureToggles>> GetFeatureToggles(bool refresh, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Returns a plain bool rather than a QueryResult, so this signature has no result object
        /// to carry a failure.
        /// </summary>
        Task<bool> CanShowNormPeriodBalance(bool refresh, CancellationToken? cancellationToken = null);
        Task<QueryResult<bool>> CallOutsAsIndividualAssignments(bool refresh, CancellationToken? cancellationToken = null);
    }
}
