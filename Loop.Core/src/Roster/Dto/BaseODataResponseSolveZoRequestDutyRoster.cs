/*
 * Wraps a SolveZoRequestDutyRoster result and its metadata for JSON under the keys "metadata" and
 * "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoRequestDutyRoster
    {
        public BaseODataResponseSolveZoRequestDutyRoster()
        {
        }


        public BaseODataResponseSolveZoRequestDutyRoster(object metadata = null, SolveZoRequestDutyRoster result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        /// <summary>
        /// Left null when the key is missing, so check it before reading its members.
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public SolveZoRequestDutyRoster Result { get; set; }
    }
}
