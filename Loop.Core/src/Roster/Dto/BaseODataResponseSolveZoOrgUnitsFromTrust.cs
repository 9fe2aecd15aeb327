/*
 * Wraps a SolveZoOrgUnitsFromTrust result and its metadata for the JSON keys "metadata" and
 * "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoOrgUnitsFromTrust
    {
        /// <summary>
        /// Newtonsoft.Json uses this constructor to create the object before it sets the properties
        /// found in the JSON.
        /// </summary>
        public BaseODataResponseSolveZoOrgUnitsFromTrust()
        {
        }


        public BaseODataResponseSolveZoOrgUnitsFromTrust(object metadata = null, SolveZoOrgUnitsFromTrust result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoOrgUnitsFromTrust Result { get; set; }
    }
}
