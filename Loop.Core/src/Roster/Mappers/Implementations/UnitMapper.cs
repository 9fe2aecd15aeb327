/*
 * Builds the user's list of unit postings from an organisation-unit response, using only its first
 * customer. Postings are sorted by unit name, entries with a blank unit name are dropped, and none
 * starts out selected.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Dto.Base;
using Loop.Core.Roster.Models.Unit;

namespace Loop.Core.Roster.Mappers.Implementations
{
    public class UnitMapper : IUnitMapper
    {
        public RosterUnits MapRosterUnits(RosterApiBaseResponse<SolveZoOrgUnitsFromTrust> orgUnitResponse)
        {
            // A null at any step, or no customers, yields an empty RosterUnits rather than null.
            var response = orgUnitResponse?.ResponseObject?.Customers?.FirstOrDefault();
            return response != null
                ? new RosterUnits
                {
                    TrustName = response.Customer?.FullName,
                    SelectedUnitPosting = null,
                    UnitPostings = MapTeamRosterUnits(response.Response?.Result?.Postings?.SolveZoPersonPostingsOData)
                }
                : new RosterUnits();
        }

        private IEnumerable<RosterUnitPosting> MapTeamRosterUnits(IList<SolveZoPersonPostingsOData> postingsResponse)
        {
            // Null postings give an empty list; null dates become DateTime's default and null
            // flags become false.
            return postingsResponse?
                .OrderBy(item => item.UnitName ?? string.Empty)
                .Where(x => !string.IsNullOrWhiteSpace(x.UnitName))
                .Select(x => new RosterUnitPosting
                {
                    UnitId = x?.UnitID,
                    PostingId = x?.PostingID?.ToString(),
                    UnitName = x?.UnitName,
                    IsPrimary = x?.IsPrimary == true,
                    PostingName = x?.PostingName,
                    ValidFrom = x?.ValidFrom ?? default,
                    ValidTo = x?.ValidTo ?? default,
                    IsInBankUnit = x?.IsInBankUnit == true,
                    IsSelected = false
                })?.ToList() ?? new List<RosterUnitPosting>();
        }
    }
}
