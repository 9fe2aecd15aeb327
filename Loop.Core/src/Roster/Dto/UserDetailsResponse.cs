/*
 * Binds the capitalised "UserDetails" key to a LoopUserDetails object.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class UserDetailsResponse
    {
        [JsonProperty(PropertyName = "UserDetails")]
        public LoopUserDetails UserDetails { get; set; }
    }
}
