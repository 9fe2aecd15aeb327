using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// V1 counterpart of SolveZoNewsfeedDutiesOData. It uses the same JSON names but V1 nested
    /// types, so choose one class per endpoint.
    /// </summary>
    public class SolveZoNewsfeedDutiesODataSolveZoNewsfeedDutiesODataV1
    {
        public SolveZoNewsfeedDutiesODataSolveZoNewsfeedDutiesODataV1() { }

        public SolveZoNewsfeedDutiesODataSolveZoNewsfeedDutiesODataV1(AssignmentsNewsfeedAssignmentsNewsfeedV1 assignmentsNewsfeed = null, NonEffectivesNewsfeedNonEffectivesNewsfeedV1 nonEffectivesNewsfeed = null)
        {
            this.AssignmentsNewsfeed = assignmentsNewsfeed;
            this.NonEffectivesNewsfeed = nonEffectivesNewsfeed;
        }

        /// <summary>
        /// The JSON name matches the non-V1 class; only the target type differs.
        /// </summary>
        [JsonProperty(PropertyName = "assignmentsNewsfeed")]
        public AssignmentsNewsfeedAssignmentsNewsfeedV1 AssignmentsNewsfeed {get;set;}


        [JsonProperty(PropertyName = "nonEffectivesNewsfeed")]
        public NonEffectivesNewsfeedNonEffectivesNewsfeedV1 NonEffectivesNewsfeed {get;set;}
    }
}
