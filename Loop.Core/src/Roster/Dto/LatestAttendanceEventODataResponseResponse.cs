/*
 * Wraps the CustomerResultResponseLoopPersonAttendanceEvent found under the JSON key
 * "responseObject" for the latest attendance event reply.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LatestAttendanceEventODataResponseResponse
        {
                public LatestAttendanceEventODataResponseResponse()
                {
                }
                /// <summary>
                /// Both constructors leave the object usable by Newtonsoft.Json; this one only
                /// presets ResponseObject, which is null when the argument is omitted.
                /// </summary>
                public LatestAttendanceEventODataResponseResponse(CustomerResultResponseLoopPersonAttendanceEvent responseObject = default(CustomerResultResponseLoopPersonAttendanceEvent))
                {
                        this.ResponseObject = responseObject;
                }
                [JsonProperty(PropertyName = "responseObject")]
                public CustomerResultResponseLoopPersonAttendanceEvent ResponseObject {get;set;}
        }
}
