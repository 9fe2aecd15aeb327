/*
 * Loads a team roster for a chosen unit posting, and the list of units the user may pick from,
 * through the roster API. Each remote call runs inside the query handler, so failures come back as
 * a QueryResult instead of an exception. The grade-visibility flag comes from a minimum-version
 * check on the customer and is passed into the roster mapper. After a successful load, both
 * methods compare the result with the unit posting stored by the filter service. The roster method
 * resets filters when the unit differs from the stored one. The unit method reselects the stored
 * unit, or stores the data's current posting when the stored unit is no longer valid.
 */
using Loop.Core.Customers;
using Loop.Core.Http;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Mappers;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Roster.Models.Unit;
using Loop.Core.RequestHandlers;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace Loop.Core.Roster.Services.Implementations
{
    public class TeamRosterService : ITeamRosterService
    {
        private readonly IQueryHandler _queryHandler;
        private readonly IRosterApiClient _rosterApiClient;
        private readonly ITeamRosterMapper _teamRosterMapper;
        private readonly IUnitMapper _unitMapper;
        private readonly ITeamRosterFilterService _teamRosterFilterService;
        private readonly IEmployeeAccessClientService _employeeAccessClientService;
        private const string MinimumShowOtherPeoplesGradeHealthRosterVersion = "11.3.3033.1";

        public TeamRosterService(IQueryHandler queryHandler, IRosterApiClient rosterApiClient, ITeamRosterMapper teamRosterMapper, IUnitMapper unitMapper, ITeamRosterFilterService teamRosterFilterService, IEmployeeAccessClientService employeeAccessClientService)
        {
            _queryHandler = queryHandler;
            _rosterApiClient = rosterApiClient;
            _teamRosterMapper = teamRosterMapper;
            _unitMapper = unitMapper;
            _teamRosterFilterService = teamRosterFilterService;
            _employeeAccessClientService = employeeAccessClientService;
        }

        public async Task<QueryResult<TeamRostersModel>> GetTeamRosterAsync(bool refresh, Customer customer, DateTime from, DateTime to, RosterUnitPosting selectedUnitPosting, CancellationToken? cancellationToken = null)
        {
            // A null posting short-circuits to a result holding null data, with no remote call
            // made.
            if (selectedUnitPosting == null)
            {
                return _queryHandler.FromResult<TeamRostersModel>(null);
            }

            // This is computed before the remote query, so the version check runs once and its
            // result is captured by the lambda for the mapper.
            var canShowOtherPeoplesGrade = CanShowOtherPeoplesGrade(customer);

            // Get team roster
            var rosterApiResult = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                // The TryParse result is ignored, so a null or non-numeric PostingId leaves
                // postingId at 0, and 0 is what the API receives.
                int.TryParse(selectedUnitPosting.PostingId, out int postingId);
                var response = await _rosterApiClient.GetTeamRoster(from, to, postingId, cancellationToken ?? default(CancellationToken)).ConfigureAwait(false);
                // When the response is null, the null-conditional passes null to the mapper rather
                // than throwing here.
                return await _teamRosterMapper.MapTeamRoster(response?.GetActualResult(), customer.AppFeatures, from, to, canShowOtherPeoplesGrade).ConfigureAwait(false);
            }).ConfigureAwait(false);

            if (rosterApiResult.IsSuccess && rosterApiResult.Data != null)
            {
                // The stored posting is the earlier selection, so comparing its UnitId with the
                // requested one shows whether the unit has changed since that selection.
                var currentPosting = await _teamRosterFilterService.GetSelectedUnitPostingAsync();

                if (rosterApiResult.Data?.Filters != null)
                {
                    // Revert filters to defaults if this is the first time for the selected unit
                    if (selectedUnitPosting?.UnitId != currentPosting?.UnitId)
                    {
                        // Defaults are restored and reapplied to the loaded data only on a unit
                        // change; for the same unit, the filters produced by the mapper are
                        // returned untouched.
                        rosterApiResult.Data.Filters = await _teamRosterFilterService.RestoreDefaultSettingsAsync(rosterApiResult.Data.Filters);
                        _teamRosterFilterService.ApplyFilters(rosterApiResult.Data);
                    }
                }
            }

            return rosterApiResult;
        }

        public async Task<QueryResult<RosterUnits>> GetTeamRosterUnitAsync(bool refresh, DateTime from, DateTime to, Customer customer, CancellationToken? cancellationToken = null)
        {
            var solveZoOrgUnitsFromTrust = await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var orgUnitFromTrust = await _rosterApiClient.GetOrgUnitFromTrust(cancellationToken ?? default(CancellationToken)).ConfigureAwait(false);
                
                var rostetUnit = _unitMapper.MapRosterUnits(orgUnitFromTrust);
                // Filtering runs inside the query lambda, so ValidUnitPostings read below already
                // covers only postings valid between from and to.
                rostetUnit.FilterValidUnitPostings(from, to);
                
                return rostetUnit;
            }).ConfigureAwait(false);

            if (solveZoOrgUnitsFromTrust.IsSuccess && solveZoOrgUnitsFromTrust.Data != null)
            {
                var selectedUnitPosting = await _teamRosterFilterService.GetSelectedUnitPostingAsync();

                // The match uses UnitId only, so the first valid posting of the stored unit is
                // chosen even when its posting id differs from the stored one.
                var unitPosting = solveZoOrgUnitsFromTrust.Data?.ValidUnitPostings?.FirstOrDefault(x => x?.UnitId == selectedUnitPosting?.UnitId);
                if (unitPosting != null)
                {
                    solveZoOrgUnitsFromTrust.Data?.SelectUnit(unitPosting);
                }
                else
                {
                    // Since the user no longer has access to the last selected or saved unit, clear the selected unit and posting info.
                    await _teamRosterFilterService.SelectUnitPostingAsync(solveZoOrgUnitsFromTrust.Data?.SelectedUnitPosting);
                }
            }

            return solveZoOrgUnitsFromTrust;
        }
        public bool CanShowOtherPeoplesGrade(Customer customer)
        {
            // The customer's version is checked against the constant minimum, and the resulting
            // bool decides whether other people's grades are shown.
            return _employeeAccessClientService.CheckMinimumHealthRosterVersion(customer, MinimumShowOtherPeoplesGradeHealthRosterVersion);
        }

    }
}
