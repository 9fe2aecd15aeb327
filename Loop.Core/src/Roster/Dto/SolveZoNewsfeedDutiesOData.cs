/*
 * Pairs the assignments newsfeed and the non-effectives newsfeed as two nested objects of one JSON
 * payload. Either one is null when its member is absent, and the constructor leaves out whichever
 * argument is not passed.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoNewsfeedDutiesOData
    {
        public SolveZoNewsfeedDutiesOData() { }

        public SolveZoNewsfeedDutiesOData(AssignmentsNewsfeed assignmentsNewsfeed = null, NonEffectivesNewsfeed nonEffectivesNewsfeed = null)
        {
            this.AssignmentsNewsfeed = assignmentsNewsfeed;
            this.NonEffectivesNewsfeed = nonEffectivesNewsfeed;
        }

        [JsonProperty(PropertyName = "assignmentsNewsfeed")]
        public AssignmentsNewsfeed AssignmentsNewsfeed {get;set;}


        [JsonProperty(PropertyName = "nonEffectivesNewsfeed")]
        public NonEffectivesNewsfeed NonEffectivesNewsfeed {get;set;}
    }
}
