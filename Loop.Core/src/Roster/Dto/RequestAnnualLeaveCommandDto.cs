using System;
using System.Linq;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Command body for an annual leave request, serialized with the JSON names given on each
	/// property; the parameterless constructor lets Newtonsoft.Json create it before setting
	/// properties.
	/// </summary>
	public class RequestAnnualLeaveCommandDto
	{
		public RequestAnnualLeaveCommandDto()
		{
		}

		/// <summary>
		/// Every parameter is optional, so callers may set only some fields; unset nullable and
		/// string fields stay null rather than being given a value here.
		/// </summary>
		public RequestAnnualLeaveCommandDto(DateTime? fromProperty = default(DateTime?), bool? isSingleEmployment = default(bool?), string postingID = default(string), string id = default(string), int? duration = default(int?), string nonEffectiveReasonID = default(string), int hours = default(int), string startTime = default(string), string endTime = default(string), string comments = default(string), string impactedActivitiesXml = default(string))
		{
			FromProperty = fromProperty;
			IsSingleEmployment = isSingleEmployment;
			PostingID = postingID;
			Id = id;
			Duration = duration;
			NonEffectiveReasonID = nonEffectiveReasonID;
			// Hours is a non-nullable int, so when not passed it is 0 and is always written to
			// JSON as 0, never omitted or null.
			Hours = hours;
			// StartTime and EndTime are plain strings here, so their format is whatever the caller
			// supplies and is not checked.
			StartTime = startTime;
			EndTime = endTime;
			Comments = comments;
			// The impacted activities travel as one XML string rather than a list.
			ImpactedActivitiesXml = impactedActivitiesXml;
		}

		/// <summary>
		/// Gets or Sets FromProperty
		/// </summary>
		[JsonProperty(PropertyName = "from")]
		public DateTime? FromProperty { get; set; }

		/// <summary>
		/// Gets or Sets IsSingleEmployment
		/// </summary>
		[JsonProperty(PropertyName = "isSingleEmployment")]
		public bool? IsSingleEmployment { get; set; }

		/// <summary>
		/// Gets or Sets PostingID
		/// </summary>
		[JsonProperty(PropertyName = "postingID")]
		public string PostingID { get; set; }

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
