/*
 * Wraps a SolveZoRosteringOData result and its metadata under the JSON keys "metadata" and
 * "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoRosteringOData
    {
        /// <summary>
        /// Because this constructor exists, new with no arguments picks it over the overload whose
        /// arguments all have defaults.
        /// </summary>
        public BaseODataResponseSolveZoRosteringOData()
        {
        }


        public BaseODataResponseSolveZoRosteringOData(object metadata = null, SolveZoRosteringOData result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoRosteringOData Result { get; set; }
    }
}
