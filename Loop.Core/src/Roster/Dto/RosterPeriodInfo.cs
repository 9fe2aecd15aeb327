/*
 * Holds time and request-count figures, all as strings, so callers must parse them before doing
 * any arithmetic.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class RosterPeriodInfo
	{
		public RosterPeriodInfo()
		{
		}

		/// <summary>
		/// Values are stored unparsed; a non-numeric or null count passes through unchanged.
		/// </summary>
		public RosterPeriodInfo(string assignedTime = default(string), string remainingTime = default(string), string numberOfRequests = default(string), string standardRequests = default(string), string priorityRequests = default(string))
		{
			AssignedTime = assignedTime;
			RemainingTime = remainingTime;
			NumberOfRequests = numberOfRequests;
			StandardRequests = standardRequests;
			PriorityRequests = priorityRequests;
		}

		[JsonProperty(PropertyName = "assignedTime")]
		public string AssignedTime { get; set; }

		[JsonProperty(PropertyName = "remainingTime")]
		public string RemainingTime { get; set; }

		/// <summary>
		/// Nothing here ties numberOfRequests to standardRequests plus priorityRequests or checks
		/// that they add up.
		/// </summary>
		[JsonProperty(PropertyName = "numberOfRequests")]
		public string NumberOfRequests { get; set; }

		[JsonProperty(PropertyName = "standardRequests")]
		public string StandardRequests { get; set; }

		[JsonProperty(PropertyName = "priorityRequests")]
		public string PriorityRequests { get; set; }

	}

}
