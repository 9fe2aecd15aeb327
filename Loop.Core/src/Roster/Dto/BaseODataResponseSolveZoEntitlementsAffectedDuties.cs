/*
 * Wraps a SolveZoEntitlementsAffectedDuties result with its metadata under the JSON keys
 * "metadata" and "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoEntitlementsAffectedDuties
    {
        public BaseODataResponseSolveZoEntitlementsAffectedDuties()
        {
        }


        public BaseODataResponseSolveZoEntitlementsAffectedDuties(object metadata = null, SolveZoEntitlementsAffectedDuties result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        /// <summary>
        /// Null when the response has no "result" key or holds JSON null there.
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public SolveZoEntitlementsAffectedDuties Result { get; set; }
    }
}
