/*
 * Nests one rest-period entry one level down in the JSON, so callers read
 * RestPeriods.SolveZoLocationRosterRestPeriodEntry rather than the entry's fields directly.
 */
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Wraps one SolveZoLocationRosterRestPeriodEntry under its own type-named JSON key.
	/// </summary>
	public class RestPeriods
	{
		public RestPeriods()
		{
		}

		/// <summary>
		/// Stores the entry as given; omitting it leaves the property null.
		/// </summary>
		public RestPeriods(SolveZoLocationRosterRestPeriodEntry solveZoLocationRosterRestPeriodEntry = default(SolveZoLocationRosterRestPeriodEntry))
		{
			this.SolveZoLocationRosterRestPeriodEntry = solveZoLocationRosterRestPeriodEntry;
		}

		[JsonProperty(PropertyName = "solveZoLocationRosterRestPeriodEntry")]
		public SolveZoLocationRosterRestPeriodEntry SolveZoLocationRosterRestPeriodEntry { get; set; }

	}

}
