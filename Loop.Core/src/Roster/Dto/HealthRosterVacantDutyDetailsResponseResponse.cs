/*
 * Envelope for the vacant duty details reply: when Newtonsoft.Json deserializes it, the
 * CustomerResultResponseVacantDutyDetails under "responseObject" lands in ResponseObject.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class HealthRosterVacantDutyDetailsResponseResponse
        {
                /// <summary>
                /// The deserializer calls this constructor to create the object empty, then sets
                /// ResponseObject.
                /// </summary>
                public HealthRosterVacantDutyDetailsResponseResponse()
                {
                }
                public HealthRosterVacantDutyDetailsResponseResponse(CustomerResultResponseVacantDutyDetails responseObject = default(CustomerResultResponseVacantDutyDetails))
                {
                        this.ResponseObject = responseObject;
                }
                [JsonProperty(PropertyName = "responseObject")]
                public CustomerResultResponseVacantDutyDetails ResponseObject {get;set;}
        }
}
