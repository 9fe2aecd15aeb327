/*
 * Wraps a CustomerResultResponseSolveZoRequestDutyRoster under the JSON key "responseObject". The
 * command wrappers hold a CommandResponse there instead.
 */
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class RequestDutyRosterResponseResponse
	{
		public RequestDutyRosterResponseResponse()
		{
		}

		/// <summary>
		/// Stores the argument as given; when the JSON has no "responseObject", the property stays
		/// null from the parameterless constructor.
		/// </summary>
		public RequestDutyRosterResponseResponse(CustomerResultResponseSolveZoRequestDutyRoster responseObject = default(CustomerResultResponseSolveZoRequestDutyRoster))
		{
			ResponseObject = responseObject;
		}

		/// <summary>
		/// Gets or Sets ResponseObject
		/// </summary>
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoRequestDutyRoster ResponseObject { get; set; }

	}

}
