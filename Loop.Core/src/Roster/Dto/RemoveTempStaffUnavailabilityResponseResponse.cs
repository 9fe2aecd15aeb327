/*
 * Wraps a CommandResponse at the key responseObject; an absent key leaves the property null after
 * deserialization.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{

    public class RemoveTempStaffUnavailabilityResponseResponse
    {
        public RemoveTempStaffUnavailabilityResponseResponse() { }
        public RemoveTempStaffUnavailabilityResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
