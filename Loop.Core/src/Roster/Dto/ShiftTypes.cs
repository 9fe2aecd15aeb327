using System.Collections.Generic;
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// List of SolveZoTeamRosterFilter items under "solveZoTeamRosterFilter"; null when the key is
	/// absent.
	/// </summary>
	public class ShiftTypes
	{
		public ShiftTypes()
		{
		}

		public ShiftTypes(IList<SolveZoTeamRosterFilter> solveZoTeamRosterFilter = default(IList<SolveZoTeamRosterFilter>))
		{
			this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
		}

		[JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
		public IList<SolveZoTeamRosterFilter> SolveZoTeamRosterFilter { get; set; }

	}

}
