/*
 * Carries the V1 rostering result, typed SolveZoRosteringODataSolveZoRosteringODataV1, with its
 * metadata under "metadata" and "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoRosteringODataV1
    {
        public BaseODataResponseSolveZoRosteringODataV1()
        {
        }


        public BaseODataResponseSolveZoRosteringODataV1(object metadata = null, SolveZoRosteringODataSolveZoRosteringODataV1 result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        /// <summary>
        /// Uses the same key as the non-V1 wrapper but a different type, so pick the wrapper that
        /// matches the response being read.
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public SolveZoRosteringODataSolveZoRosteringODataV1 Result { get; set; }
    }
}
