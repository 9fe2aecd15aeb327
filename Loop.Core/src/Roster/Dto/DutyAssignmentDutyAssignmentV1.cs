/*
 * Carries only an id under the JSON field "id"; new with no argument binds to the parameterless
 * constructor.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class DutyAssignmentDutyAssignmentV1
    {
        public DutyAssignmentDutyAssignmentV1()
        {
            
        }

        public DutyAssignmentDutyAssignmentV1(string id = null)
        {
            Id = id;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }
    }
}
