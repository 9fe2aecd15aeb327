/*
 * Holds a SolveZoOrgUnitsFromTrustV1 result with its metadata, using the same JSON keys as the
 * non-V1 wrapper.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoOrgUnitsFromTrustV1
    {
        public BaseODataResponseSolveZoOrgUnitsFromTrustV1()
        {
        }


        /// <summary>
        /// Either argument may be left out, and it then stays null.
        /// </summary>
        public BaseODataResponseSolveZoOrgUnitsFromTrustV1(object metadata = null, SolveZoOrgUnitsFromTrustV1 result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoOrgUnitsFromTrustV1 Result { get; set; }
    }
}
