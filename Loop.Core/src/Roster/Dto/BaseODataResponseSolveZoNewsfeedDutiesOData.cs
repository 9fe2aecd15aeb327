/*
 * Holds a SolveZoNewsfeedDutiesOData result and its metadata, matched to the JSON keys "metadata"
 * and "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoNewsfeedDutiesOData
    {
        public BaseODataResponseSolveZoNewsfeedDutiesOData()
        {
        }


        public BaseODataResponseSolveZoNewsfeedDutiesOData(object metadata = null, SolveZoNewsfeedDutiesOData result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        /// <summary>
        /// The V1 wrapper binds a different type to the same "result" key, so the two wrappers are
        /// not interchangeable when deserializing.
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public SolveZoNewsfeedDutiesOData Result { get; set; }
    }
}
