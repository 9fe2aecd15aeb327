/*
 * Reads and writes the "metadata" and "result" keys of a V1 newsfeed response through
 * Newtonsoft.Json.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    /// <summary>
    /// The V1 newsfeed wrapper carries the nested V1 result type, not SolveZoNewsfeedDutiesOData.
    /// </summary>
    public class BaseODataResponseSolveZoNewsfeedDutiesODataV1
    {
        public BaseODataResponseSolveZoNewsfeedDutiesODataV1()
        {
        }


        /// <summary>
        /// A call with no arguments binds to the parameterless constructor above instead of this
        /// one.
        /// </summary>
        public BaseODataResponseSolveZoNewsfeedDutiesODataV1(object metadata = null, SolveZoNewsfeedDutiesODataSolveZoNewsfeedDutiesODataV1 result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        /// <summary>
        /// The key is the same "result" used by the non-V1 wrapper, so the wrapper chosen at
        /// deserialization decides which result type the JSON is bound to.
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public SolveZoNewsfeedDutiesODataSolveZoNewsfeedDutiesODataV1 Result { get; set; }
    }
}
