/*
 * Reply envelope binding "responseObject" to a CustomerResultResponseUserDetails, unlike
 * UserDetailsResponse, which uses a capitalised "UserDetails" key.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class UserDetailsODataResponseResponse
    {
        public UserDetailsODataResponseResponse()
        {
        }

        public UserDetailsODataResponseResponse(CustomerResultResponseUserDetails responseObject = default)
        {
            ResponseObject = responseObject;
        }

        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseUserDetails ResponseObject { get; set; }
    }
}
