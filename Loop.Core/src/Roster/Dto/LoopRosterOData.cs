/*
 * Bundles three roster sections (duty assignments, non-effectives and duty requests) into one
 * object that is read from or written as JSON.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class LoopRosterOData
	{
		public LoopRosterOData()
		{
			// Default Constructor
		}
		/// <summary>
		/// Json.NET builds instances through the parameterless constructor above, so this one
		/// serves code. Any section left out stays null.
		/// </summary>
		public LoopRosterOData(
			DutyAssignments dutyAssignments = null,
			NonEffectives nonEffectives = null,
			DutyRequests dutyRequests = null)
		{
			this.DutyAssignments = dutyAssignments;
			this.NonEffectives = nonEffectives;
			this.DutyRequests = dutyRequests;
		}

		[JsonProperty(PropertyName = "dutyAssignments")]
		public DutyAssignments DutyAssignments { get; set; }

		[JsonProperty(PropertyName = "nonEffectives")]
		public NonEffectives NonEffectives { get; set; }

		[JsonProperty(PropertyName = "dutyRequests")]
		public DutyRequests DutyRequests { get; set; }
	}
}
