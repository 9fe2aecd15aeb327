/*
 * Holds a SolveZoTeamRosters result with its metadata for the JSON keys "metadata" and "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoTeamRosters
    {
        public BaseODataResponseSolveZoTeamRosters()
        {
        }


        public BaseODataResponseSolveZoTeamRosters(object metadata = null, SolveZoTeamRosters result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        /// <summary>
        /// Stays null if the JSON omits "result" or sets it to null.
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public SolveZoTeamRosters Result { get; set; }
    }
}
