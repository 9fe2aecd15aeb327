/*
 * Reply envelope that binds the "responseObject" key to a CommandResponse, leaving it null when
 * the key is missing.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class StoreUserPreferencesCommandResponseResponse
    {
        public StoreUserPreferencesCommandResponseResponse()
        {
        }

        public StoreUserPreferencesCommandResponseResponse(CommandResponse responseObject = default)
        {
            ResponseObject = responseObject;
        }

        [JsonProperty(PropertyName = "responseObject")]
        public CommandResponse ResponseObject { get; set; }
    }
}
