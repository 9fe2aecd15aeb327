/*
 * V1 form of the team roster reply. It uses the same "responseObject" key but binds it to
 * CustomerResultResponseSolveZoTeamRostersV1, so the class chosen for deserializing picks the
 * model.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TeamRosterV1ODataResponseResponse
    {
        public TeamRosterV1ODataResponseResponse()
        {
        }

        public TeamRosterV1ODataResponseResponse(CustomerResultResponseSolveZoTeamRostersV1 responseObject = default)
        {
            ResponseObject = responseObject;
        }

        [JsonProperty(PropertyName = "responseObject")]
        public CustomerResultResponseSolveZoTeamRostersV1 ResponseObject { get; set; }
    }
}
