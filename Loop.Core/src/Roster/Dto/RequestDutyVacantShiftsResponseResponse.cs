/*
 * Wraps a CustomerResultResponseSolveZoRequestDutyVacantShifts under the JSON key
 * "responseObject"; the class adds no checks or logic beyond holding it.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
	public class RequestDutyVacantShiftsResponseResponse
	{
		public RequestDutyVacantShiftsResponseResponse()
		{
		}

		/// <summary>
		/// Stores the argument without copying or validating it; omitting it leaves ResponseObject
		/// null.
		/// </summary>
		public RequestDutyVacantShiftsResponseResponse(CustomerResultResponseSolveZoRequestDutyVacantShifts responseObject = default(CustomerResultResponseSolveZoRequestDutyVacantShifts))
		{
			ResponseObject = responseObject;
		}

		/// <summary>
		/// Gets or Sets ResponseObject
		/// </summary>
		[JsonProperty(PropertyName = "responseObject")]
		public CustomerResultResponseSolveZoRequestDutyVacantShifts ResponseObject { get; set; }

	}

}
