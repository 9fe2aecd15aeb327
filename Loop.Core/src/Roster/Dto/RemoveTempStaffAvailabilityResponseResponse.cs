/*
 * Holds a request body with one string id and a response wrapper that reads a CommandResponse from
 * responseObject. Json.NET builds each through its parameterless constructor, so unset values stay
 * null.
 */
using Loop.Core.Roster.Dto;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class RemoveTempStaffAvailabilityDto
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        public RemoveTempStaffAvailabilityDto() { }
    }

    public class RemoveTempStaffAvailabilityResponseResponse
    {
        public RemoveTempStaffAvailabilityResponseResponse() { }
        public RemoveTempStaffAvailabilityResponseResponse(CommandResponse responseObject = null)
        {
            this.ResponseObject = responseObject;
        }
        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
