/*
 * Wraps a CommandResponse under "responseObject", the same shape as each per-command response
 * wrapper, so that JSON reads into either type.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class Response
	{
		public Response()
		{
		}

		public Response(CommandResponse responseObject = default(CommandResponse))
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
