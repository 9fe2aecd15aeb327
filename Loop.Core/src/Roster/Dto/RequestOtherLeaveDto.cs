using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Other leave request with typed values; unlike the annual leave version, it also carries an
	/// int PostingID.
	/// </summary>
	public class RequestOtherLeaveDto
	{
		public RequestOtherLeaveDto()
		{
		}

		/// <summary>
		/// Omitted arguments leave their properties null, including the impacted activities list.
		/// </summary>
		public RequestOtherLeaveDto(int? postingID = default(int?), int? nonEffectiveReasonID = default(int?), DateTime? start = default(DateTime?), DateTime? end = default(DateTime?), string comments = default(string), bool? isFullDay = default(bool?), IList<ImpactedActivitiesDto> impactedActivities = default(IList<ImpactedActivitiesDto>))
		{
			// PostingID is an int here, whereas the command DTOs carry posting IDs as strings.
			PostingID = postingID;
			NonEffectiveReasonID = nonEffectiveReasonID;
			Start = start;
			End = end;
			Comments = comments;
			IsFullDay = isFullDay;
			ImpactedActivities = impactedActivities;
		}

		/// <summary>
		/// Gets or Sets PostingID
		/// </summary>
		[JsonProperty(PropertyName = "postingID")]
		public int? PostingID { get; set; }

		/// <summary>
		/// Gets or Sets NonEffectiveReasonID
		/// </summary>
		[JsonProperty(PropertyName = "nonEffectiveReasonID")]
		public int? NonEffectiveReasonID { get; set; }

		/// <summary>
		/// Gets or Sets Start
		/// </summary>
		[JsonProperty(PropertyName = "start")]
		public DateTime? Start { get; set; }

		/// <summary>
		/// Gets or Sets End
		/// </summary>
		[JsonProperty(PropertyName = "end")]
		public DateTime? End { get; set; }

		/// <summary>
		/// Gets or Sets Comments
		/// </summary>
		[JsonProperty(PropertyName = "comments")]
		public string Comments { get; set; }

		/// <summary>
		/// Gets or Sets IsFullDay
		/// </summary>
		[JsonProperty(PropertyName = "isFullDay")]
		public bool? IsFullDay { get; set; }

		/// <summary>
		/// Gets or Sets ImpactedActivities
		/// </summary>
		[JsonProperty(PropertyName = "impactedActivities")]
		public IList<ImpactedActivitiesDto> ImpactedActivities { get; set; }

	}

}
