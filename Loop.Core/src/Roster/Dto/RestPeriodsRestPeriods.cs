using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Wraps one SolveZoRestPeriodInfoLeavesV1 under a key that matches that type's name.
	/// </summary>
	public class RestPeriodsRestPeriods
	{
		public RestPeriodsRestPeriods()
		{
		}

		public RestPeriodsRestPeriods(SolveZoRestPeriodInfoLeavesV1 solveZoRestPeriodInfoLeavesV1 = default(SolveZoRestPeriodInfoLeavesV1))
		{
			this.SolveZoRestPeriodInfoLeavesV1 = solveZoRestPeriodInfoLeavesV1;
		}

		[JsonProperty(PropertyName = "solveZoRestPeriodInfoLeavesV1")]
		public SolveZoRestPeriodInfoLeavesV1 SolveZoRestPeriodInfoLeavesV1 { get; set; }

	}

}
