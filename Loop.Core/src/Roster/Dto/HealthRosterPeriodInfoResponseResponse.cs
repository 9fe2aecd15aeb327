/*
 * Holds one CustomerResultResponseRosterPeriodInfo under the JSON key "responseObject", so
 * Newtonsoft.Json can map the reply envelope onto a typed object.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class HealthRosterPeriodInfoResponseResponse
        {
                public HealthRosterPeriodInfoResponseResponse()
                {
                }
                /// <summary>
                /// Omitting the argument leaves ResponseObject null, the same state the
                /// parameterless constructor gives.
                /// </summary>
                public HealthRosterPeriodInfoResponseResponse(CustomerResultResponseRosterPeriodInfo responseObject = default(CustomerResultResponseRosterPeriodInfo))
                {
                        this.ResponseObject = responseObject;
                }
                [JsonProperty(PropertyName = "responseObject")]
                public CustomerResultResponseRosterPeriodInfo ResponseObject {get;set;}
        }
}
