using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Study leave request with typed values; the posting is named TargetPostingID rather than
	/// PostingID.
	/// </summary>
	public class RequestStudyLeaveDto
	{
		public RequestStudyLeaveDto()
		{
		}

		/// <summary>
		/// Omitted arguments leave their properties null, including the impacted activities list.
		/// </summary>
		public RequestStudyLeaveDto(int? targetPostingID = default(int?), int? nonEffectiveReasonID = default(int?), DateTime? start = default(DateTime?), DateTime? end = default(DateTime?), string comments = default(string), bool? isFullDay = default(bool?), IList<ImpactedActivitiesDto> impactedActivities = default(IList<ImpactedActivitiesDto>))
		{
			// Serialized as "targetPostingID", so renaming it would change the key the service
			// receives.
			TargetPostingID = targetPostingID;
			NonEffectiveReasonID = nonEffectiveReasonID;
			Start = start;
			End = end;
			Comments = comments;
			IsFullDay = isFullDay;
			// The caller's list reference is stored as given, not copied.
			ImpactedActivities = impactedActivities;
		}

		/// <summary>
		/// Gets or Sets TargetPostingID
		/// </summary>
		[JsonProperty(PropertyName = "targetPostingID")]
		public int? TargetPostingID { get; set; }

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
