using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Study leave command; unlike the other commands it has no constructors and uses non-nullable
	/// types.
	/// </summary>
	public class RequestStudyLeaveCommandDto
	{
		/// <summary>
		/// Gets or Sets On
		/// </summary>
		[JsonProperty("on")]
		public DateTime On { get; set; }

		/// <summary>
		/// Gets or Sets Id
		/// </summary>
		[JsonProperty("id")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or Sets Duration
		/// </summary>
		[JsonProperty("duration")]
		public long Duration { get; set; }

		/// <summary>
		/// Gets or Sets NonEffectiveReasonId
		/// </summary>
		[JsonProperty("nonEffectiveReasonID")]
		public string NonEffectiveReasonId { get; set; }

		/// <summary>
		/// Gets or Sets Hours
		/// </summary>
		[JsonProperty("hours")]
		public long Hours { get; set; }

		/// <summary>
		/// Gets or Sets StartTime
		/// </summary>
		[JsonProperty("startTime")]
		public string StartTime { get; set; }

		/// <summary>
		/// Gets or Sets EndTime
		/// </summary>
		[JsonProperty("endTime")]
		public string EndTime { get; set; }

		/// <summary>
		/// Gets or Sets Comments
		/// </summary>
		[JsonProperty("comments")]
		public string Comments { get; set; }

		/// <summary>
		/// Gets or Sets ImpactedActivitiesXml
		/// </summary>
		[JsonProperty("impactedActivitiesXml")]
		public string ImpactedActivitiesXml { get; set; }

	}

}
