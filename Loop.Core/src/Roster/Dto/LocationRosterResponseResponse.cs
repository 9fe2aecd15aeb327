/*
 * Outer envelope for a location roster reply, holding a CustomerResultResponseLocationView under
 * the JSON key "responseObject".
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationRosterResponseResponse
        {
                public LocationRosterResponseResponse()
                {
                }
                /// <summary>
                /// Used when building the envelope in code; omitting the argument leaves
                /// ResponseObject null, matching the parameterless constructor.
                /// </summary>
                public LocationRosterResponseResponse(CustomerResultResponseLocationView responseObject = default(CustomerResultResponseLocationView))
                {
                        this.ResponseObject = responseObject;
                }
                [JsonProperty(PropertyName = "responseObject")]
                public CustomerResultResponseLocationView ResponseObject {get;set;}
        }
}
