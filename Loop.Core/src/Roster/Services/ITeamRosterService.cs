/*
 * Declares loading of team rosters and roster units for a customer over a from–to range. Both
 * loads take a refresh flag, and team rosters are scoped to one RosterUnitPosting.
 */
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Team;
using Loop.Core.Roster.Models.Unit;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Roster.Services
{
    public interface ITeamRosterService
    {
        Task<QueryResult<TeamRostersModel>> GetTeamRosterAsync(bool refresh, Customer customer, DateTime from, DateTime to, RosterUnitPosting unitPosting, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The dates come before the customer here, but after it in GetTeamRosterAsync.
        /// </summary>
        Task<QueryResult<RosterUnits>> GetTeamRosterUnitAsync(bool refresh, DateTime from, DateTime to, Customer customer, CancellationToken? cancellationToken = default);

        bool CanShowOtherPeoplesGrade(Customer customer);
    }
}
