/*
 * Reply envelope binding "responseObject" to a CustomerResultResponseSolveZoTeamRosters, which is
 * null if the key is missing or the constructor gets nothing.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TeamRosterODataResponseResponse
    {
        public TeamRosterODataResponseResponse()
        {
        }

        public TeamRosterODataResponseResponse(CustomerResultResponseSolveZoTeamRosters responseObject = default)
        {
            ResponseObject = responseObject;
        }

        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseSolveZoTeamRosters ResponseObject { get; set; }
    }
}
