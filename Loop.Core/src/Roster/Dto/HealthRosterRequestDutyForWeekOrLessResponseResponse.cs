/*
 * Carries a CustomerResultResponseLoopDutyRequests under the JSON key "responseObject", giving
 * Newtonsoft.Json a typed envelope for the reply.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class HealthRosterRequestDutyForWeekOrLessResponseResponse
        {
                /// <summary>
                /// Newtonsoft.Json uses this parameterless constructor when deserializing, then
                /// fills ResponseObject from the "responseObject" key; a missing key leaves it
                /// null.
                /// </summary>
                public HealthRosterRequestDutyForWeekOrLessResponseResponse()
                {
                }
                public HealthRosterRequestDutyForWeekOrLessResponseResponse(CustomerResultResponseLoopDutyRequests responseObject = default(CustomerResultResponseLoopDutyRequests))
                {
                        this.ResponseObject = responseObject;
                }
                [JsonProperty(PropertyName = "responseObject")]
                public CustomerResultResponseLoopDutyRequests ResponseObject {get;set;}
        }
}
