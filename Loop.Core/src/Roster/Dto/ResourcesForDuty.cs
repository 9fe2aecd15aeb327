using System.Collections.Generic;
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Holds a list of SolveZoDutyResources under "solveZoDutyResources"; the list is null if the key
	/// is absent.
	/// </summary>
	public class ResourcesForDuty
	{
		public ResourcesForDuty()
		{
		}

		public ResourcesForDuty(IList<SolveZoDutyResources> solveZoDutyResources = default(IList<SolveZoDutyResources>))
		{
			this.SolveZoDutyResources = solveZoDutyResources;
		}

		[JsonProperty(PropertyName = "solveZoDutyResources")]
		public IList<SolveZoDutyResources> SolveZoDutyResources { get; set; }

	}

}
