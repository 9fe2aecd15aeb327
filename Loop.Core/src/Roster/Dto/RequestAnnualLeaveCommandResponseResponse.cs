/*
 * Wraps the annual-leave command's CommandResponse under the JSON key "responseObject"; there is
 * no logic of its own.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class RequestAnnualLeaveCommandResponseResponse
	{
		public RequestAnnualLeaveCommandResponseResponse()
		{
		}

		/// <summary>
		/// Stores the argument as given; omitting it leaves ResponseObject null.
		/// </summary>
		public RequestAnnualLeaveCommandResponseResponse(CommandResponse responseObject = default(CommandResponse))
		{
			ResponseObject = responseObject;
		}

		/// <summary>
		/// Gets or Sets ResponseObject
		/// </summary>
		[JsonProperty(PropertyName = "responseObject")]
		public CommandResponse ResponseObject { get; set; }

	}

}
