/*
 * Reply envelope binding "responseObject" to a CustomerResultResponseLoopTempStaffAvailabilities.
 * Its shape differs from TempStaffAvailabilitiesResponse, which reads the
 * "tempStaffAvailabilities" key instead.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TempStaffAvailabilitiesResponseResponse
    {
        public TempStaffAvailabilitiesResponseResponse()
        {
        }

        public TempStaffAvailabilitiesResponseResponse(CustomerResultResponseLoopTempStaffAvailabilities responseObject = default)
        {
            ResponseObject = responseObject;
        }

        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseLoopTempStaffAvailabilities ResponseObject { get; set; }
    }
}
