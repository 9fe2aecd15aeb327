using System.Collections.Generic;
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Same "solveZoDutyResources" key, holding a list of the V1 element type; the caller's list is
	/// stored as given.
	/// </summary>
	public class ResourcesForDutyResourcesForDutyV1
	{
		public ResourcesForDutyResourcesForDutyV1()
		{
		}

		public ResourcesForDutyResourcesForDutyV1(IList<SolveZoDutyResourcesSolveZoDutyResourcesV1> solveZoDutyResources = default(IList<SolveZoDutyResourcesSolveZoDutyResourcesV1>))
		{
			this.SolveZoDutyResources = solveZoDutyResources;
		}

		[JsonProperty(PropertyName = "solveZoDutyResources")]
		public IList<SolveZoDutyResourcesSolveZoDutyResourcesV1> SolveZoDutyResources { get; set; }

	}

}
