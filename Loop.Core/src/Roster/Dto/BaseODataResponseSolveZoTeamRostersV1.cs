/*
 * Wraps the V1 team roster result, typed SolveZoTeamRostersSolveZoTeamRostersV1, beside its
 * metadata under "metadata" and "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoTeamRostersV1
    {
        public BaseODataResponseSolveZoTeamRostersV1()
        {
        }


        public BaseODataResponseSolveZoTeamRostersV1(object metadata = null, SolveZoTeamRostersSolveZoTeamRostersV1 result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        /// <summary>
        /// Untyped, so Newtonsoft.Json keeps whatever JSON value arrives under "metadata".
        /// </summary>
        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoTeamRostersSolveZoTeamRostersV1 Result { get; set; }
    }
}
