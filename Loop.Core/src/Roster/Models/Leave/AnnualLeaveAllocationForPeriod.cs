using System.Collections.Generic;

namespace Loop.Core.Roster.Models.Leave
{
	/// <summary>
	///     This is purely to store the data that is returned from the API which tells us the percentage of annual
	///     leave being taken for a given week, and for which people.
	/// </summary>
	public class AnnualLeaveAllocationForPeriod
	{
		/// <summary>
		/// Each week summary also carries its own PostingId, and nothing here keeps the two equal.
		/// </summary>
		public string PostingId { get; set; }

		public IEnumerable<AnnualLeaveWeekSummary> AnnualLeaveWeekSummaries { get; set; }
	}
}
