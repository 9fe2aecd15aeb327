/*
 * Holds one SolveZoDutyResources object under "solveZoDutyResources". ResourcesForDuty holds a
 * list under the same key, so their JSON shapes differ.
 */
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class ResourcesForDutyLeavesV1
	{
		public ResourcesForDutyLeavesV1()
		{
		}

		public ResourcesForDutyLeavesV1(SolveZoDutyResources solveZoDutyResources = default(SolveZoDutyResources))
		{
			this.SolveZoDutyResources = solveZoDutyResources;
		}

		[JsonProperty(PropertyName = "solveZoDutyResources")]
		public SolveZoDutyResources SolveZoDutyResources { get; set; }

	}

}
