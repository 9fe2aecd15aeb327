using System.Collections.Generic;
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Same "solveZoTeamRosterFilter" key as ShiftTypes but with the V1 element type, so the two
	/// cannot share a deserialization target.
	/// </summary>
	public class ShiftTypesShiftTypesV1
	{
		public ShiftTypesShiftTypesV1()
		{
		}

		public ShiftTypesShiftTypesV1(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> solveZoTeamRosterFilter = default(IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1>))
		{
			this.SolveZoTeamRosterFilter = solveZoTeamRosterFilter;
		}

		[JsonProperty(PropertyName = "solveZoTeamRosterFilter")]
		public IList<SolveZoTeamRosterFilterSolveZoTeamRosterFilterV1> SolveZoTeamRosterFilter { get; set; }

	}

}
