/*
 * Carries a SolveZoRequestDutyOpenRosters result and its metadata under "metadata" and "result"
 * for Newtonsoft.Json.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoRequestDutyOpenRosters
    {
        public BaseODataResponseSolveZoRequestDutyOpenRosters()
        {
        }


        public BaseODataResponseSolveZoRequestDutyOpenRosters(object metadata = null, SolveZoRequestDutyOpenRosters result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        /// <summary>
        /// Typed as object, so a JSON object here comes back as a JObject rather than as a typed
        /// class.
        /// </summary>
        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoRequestDutyOpenRosters Result { get; set; }
    }
}
