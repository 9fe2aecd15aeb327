using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Annual leave request with typed values: the reason ID is an int and the start and end are
	/// DateTime values.
	/// </summary>
	public class RequestAnnualLeaveDto
	{
		public RequestAnnualLeaveDto()
		{
		}

		/// <summary>
		/// Any omitted argument leaves its property null, including the impacted activities list,
		/// so readers should expect null rather than an empty list.
		/// </summary>
		public RequestAnnualLeaveDto(int? nonEffectiveReasonID = default(int?), DateTime? start = default(DateTime?), DateTime? end = default(DateTime?), string comments = default(string), bool? isFullDay = default(bool?), IList<ImpactedActivitiesDto> impactedActivities = default(IList<ImpactedActivitiesDto>))
		{
			NonEffectiveReasonID = nonEffectiveReasonID;
			Start = start;
			End = end;
			Comments = comments;
			IsFullDay = isFullDay;
			// The caller's list is stored as given, so later changes to it show up in this object.
			ImpactedActivities = impactedActivities;
		}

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
