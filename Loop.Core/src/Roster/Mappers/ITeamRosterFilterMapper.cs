/*
 * Declares one asynchronous conversion from a team roster filters DTO to a filters model, so
 * callers must await the returned Task.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Team;

namespace Loop.Core.Roster.Mappers
{
    public interface ITeamRosterFilterMapper
    {
        Task<TeamRosterFiltersModel> MapTeamRosterFilters(TeamRostersFiltersTeamRostersFiltersV1 teamFilters);
    }
}
