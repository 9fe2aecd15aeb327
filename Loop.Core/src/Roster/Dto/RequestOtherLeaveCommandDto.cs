using System;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Command body for other leave; it uses "on" for the date where annual leave uses "from", and
	/// it has no posting or employment fields.
	/// </summary>
	public class RequestOtherLeaveCommandDto
	{
		public RequestOtherLeaveCommandDto()
		{
		}

		/// <summary>
		/// All parameters are optional; unset nullable and string fields remain null.
		/// </summary>
		public RequestOtherLeaveCommandDto(DateTime? on = default(DateTime?), string id = default(string), int? duration = default(int?), string nonEffectiveReasonID = default(string), int hours = default(int), string startTime = default(string), string endTime = default(string), string comments = default(string), string impactedActivitiesXml = default(string))
		{
			On = on;
			Id = id;
			Duration = duration;
			NonEffectiveReasonID = nonEffectiveReasonID;
			// Hours is a non-nullable int, so an omitted value is sent as 0.
			Hours = hours;
			// StartTime and EndTime are unvalidated strings, and their format is left to the
			// caller.
			StartTime = startTime;
			EndTime = endTime;
			Comments = comments;
			// Impacted activities are carried as one XML string, not a list.
			ImpactedActivitiesXml = impactedActivitiesXml;
		}

		/// <summary>
		/// Gets or Sets On
		/// </summary>
		[JsonProperty(PropertyName = "on")]
		public DateTime? On { get; set; }

		/// <summary>
		/// Gets or Sets Id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		/// <summary>
		/// Gets or Sets Duration
		/// </summary>
		[JsonProperty(PropertyName = "duration")]
		public int? Duration { get; set; }

		/// <summary>
		/// Gets or Sets NonEffectiveReasonID
		/// </summary>
		[JsonProperty(PropertyName = "nonEffectiveReasonID")]
		public string NonEffectiveReasonID { get; set; }

		/// <summary>
		/// Gets or Sets Hours
		/// </summary>
		[JsonProperty(PropertyName = "hours")]
		public int Hours { get; set; }

		/// <summary>
		/// Gets or Sets StartTime
		/// </summary>
		[JsonProperty(PropertyName = "startTime")]
		public string StartTime { get; set; }

		/// <summary>
		/// Gets or Sets EndTime
		/// </summary>
		[JsonProperty(PropertyName = "endTime")]
		public string EndTime { get; set; }

		/// <summary>
		/// Gets or Sets Comments
		/// </summary>
		[JsonProperty(PropertyName = "comments")]
		public string Comments { get; set; }

		/// <summary>
		/// Gets or Sets ImpactedActivitiesXml
		/// </summary>
		[JsonProperty(PropertyName = "impactedActivitiesXml")]
		public string ImpactedActivitiesXml { get; set; }

	}

}
