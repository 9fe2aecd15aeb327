/*
 * Declares one asynchronous conversion of a team rosters response into a model for a from-to
 * range. It takes the features and whether other people's grades may be shown.
 */
using Loop.Core.Features;
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Team;
using System;
using System.Threading.Tasks;
using AppFeatures = Loop.Core.Features.AppFeatures;

namespace Loop.Core.Roster.Mappers
{
    public interface ITeamRosterMapper
    {
        Task<TeamRostersModel> MapTeamRoster(SolveZoTeamRostersSolveZoTeamRostersV1 teamRostersResponse,
            AppFeatures appFeatures, DateTime from, DateTime to, bool canShowOtherPeoplesGrade);
    }
}
