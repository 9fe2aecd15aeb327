using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	/// <summary>
	/// Command body for a duty shift request; all IDs are strings while RosterLocationId is an int.
	/// </summary>
	public class RequestDutyCommandDto
	{
		public RequestDutyCommandDto()
		{
		}

		/// <summary>
		/// All twelve parameters are optional; any left out stay null, so the JSON carries null for
		/// them unless serializer settings drop nulls.
		/// </summary>
		public RequestDutyCommandDto(string postingID = default(string), string id = default(string), string slaveDutyRequirementID = default(string), string combinedShiftID = default(string), string comments = default(string), DateTime? startTime = default(DateTime?), DateTime? endTime = default(DateTime?), DateTime? plannedStart = default(DateTime?), DateTime? plannedEnd = default(DateTime?), int? plannedWorkTime = default(int?), int? rosterLocationId = default(int?), bool? isPriority = default(bool?))
		{
			PostingID = postingID;
			Id = id;
			SlaveDutyRequirementID = slaveDutyRequirementID;
			CombinedShiftID = combinedShiftID;
			Comments = comments;
			// StartTime and EndTime are DateTime values here, unlike the string times on the leave
			// commands, so they are serialized in Newtonsoft.Json's date format.
			StartTime = startTime;
			EndTime = endTime;
			// PlannedStart, PlannedEnd and PlannedWorkTime are separate fields and nothing here
			// keeps them consistent with StartTime and EndTime.
			PlannedStart = plannedStart;
			PlannedEnd = plannedEnd;
			PlannedWorkTime = plannedWorkTime;
			// RosterLocationId is an int while PostingID and Id are strings, so callers must
			// convert each accordingly.
			RosterLocationId = rosterLocationId;
			// IsPriority is nullable, so null is distinct from false on the wire.
			IsPriority = isPriority;
		}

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
		/// Gets or Sets SlaveDutyRequirementID
		/// </summary>
		[JsonProperty(PropertyName = "slaveDutyRequirementID")]
		public string SlaveDutyRequirementID { get; set; }

		/// <summary>
		/// Gets or Sets CombinedShiftID
		/// </summary>
		[JsonProperty(PropertyName = "combinedShiftID")]
		public string CombinedShiftID { get; set; }

		/// <summary>
		/// Gets or Sets Comments
		/// </summary>
		[JsonProperty(PropertyName = "comments")]
		public string Comments { get; set; }

		/// <summary>
		/// Gets or Sets StartTime
		/// </summary>
		[JsonProperty(PropertyName = "startTime")]
		public DateTime? StartTime { get; set; }

		/// <summary>
		/// Gets or Sets EndTime
		/// </summary>
		[JsonProperty(PropertyName = "endTime")]
		public DateTime? EndTime { get; set; }

		/// <summary>
		/// Gets or Sets PlannedStart
		/// </summary>
		[JsonProperty(PropertyName = "plannedStart")]
		public DateTime? PlannedStart { get; set; }

		/// <summary>
		/// Gets or Sets PlannedEnd
		/// </summary>
		[JsonProperty(PropertyName = "plannedEnd")]
		public DateTime? PlannedEnd { get; set; }

		/// <summary>
		/// Gets or Sets PlannedWorkTime
		/// </summary>
		[JsonProperty(PropertyName = "plannedWorkTime")]
		public int? PlannedWorkTime { get; set; }

		/// <summary>
		/// Gets or Sets RosterLocationId
		/// </summary>
		[JsonProperty(PropertyName = "rosterLocationId")]
		public int? RosterLocationId { get; set; }

		/// <summary>
		/// Gets or Sets IsPriority
		/// </summary>
		[JsonProperty(PropertyName = "isPriority")]
		public bool? IsPriority { get; set; }

	}

}
