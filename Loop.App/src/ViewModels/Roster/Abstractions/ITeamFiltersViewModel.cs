/*
 * Exposes read-only team roster filters and an asynchronous call to run when a single filter
 * option is selected.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Team;

namespace Loop.App.ViewModels.Roster.Abstractions
{
    public interface ITeamFiltersViewModel
    {
        TeamRosterFiltersModel TeamRosterFilters { get; }

        Task FilterOptionSelectedAsync(TeamRosterFilter filter);
    }
}
