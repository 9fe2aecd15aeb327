/*
 * A typed envelope whose single property, ResponseObject, receives the
 * CustomerResultResponseSolveZoAnnualLeaveCalendar found under the JSON key "responseObject".
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class HealthRosterStaffAnnualLeaveV1ResponseResponse
        {
                public HealthRosterStaffAnnualLeaveV1ResponseResponse()
                {
                }
                /// <summary>
                /// Builds the envelope in code; passing nothing stores null, which
                /// Newtonsoft.Json's default settings write out as "responseObject": null.
                /// </summary>
                public HealthRosterStaffAnnualLeaveV1ResponseResponse(CustomerResultResponseSolveZoAnnualLeaveCalendar responseObject = default(CustomerResultResponseSolveZoAnnualLeaveCalendar))
                {
                        this.ResponseObject = responseObject;
                }
                [JsonProperty(PropertyName = "responseObject")]
                public CustomerResultResponseSolveZoAnnualLeaveCalendar ResponseObject {get;set;}
        }
}
