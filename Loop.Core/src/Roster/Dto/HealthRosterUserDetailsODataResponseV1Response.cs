/*
 * Maps the JSON key "responseObject" onto a
 * CustomerResultResponseSolveZoCurrentUserDetailsODataV1, giving the user-details reply a typed
 * outer wrapper.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class HealthRosterUserDetailsODataResponseV1Response
        {
                public HealthRosterUserDetailsODataResponseV1Response()
                {
                }
                public HealthRosterUserDetailsODataResponseV1Response(CustomerResultResponseSolveZoCurrentUserDetailsODataV1 responseObject = default(CustomerResultResponseSolveZoCurrentUserDetailsODataV1))
                {
                        this.ResponseObject = responseObject;
                }
                /// <summary>
                /// The attribute fixes the wire name, so renaming the C# property leaves the JSON
                /// key unchanged, while changing the string changes which key is read and written.
                /// </summary>
                [JsonProperty(PropertyName = "responseObject")]
                public CustomerResultResponseSolveZoCurrentUserDetailsODataV1 ResponseObject {get;set;}
        }
}
