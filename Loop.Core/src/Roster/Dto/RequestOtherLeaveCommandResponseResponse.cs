/*
 * Wraps the other-leave command's CommandResponse under the JSON key "responseObject"; there is no
 * logic of its own.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class RequestOtherLeaveCommandResponseResponse
	{
		public RequestOtherLeaveCommandResponseResponse()
		{
		}

		/// <summary>
		/// Stores the argument as given; omitting it leaves ResponseObject null.
		/// </summary>
		public RequestOtherLeaveCommandResponseResponse(CommandResponse responseObject = default(CommandResponse))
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
