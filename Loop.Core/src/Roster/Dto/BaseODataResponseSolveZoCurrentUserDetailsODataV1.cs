/*
 * Wraps a SolveZoCurrentUserDetailsODataV1 result with its metadata under the keys "metadata" and
 * "result".
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoCurrentUserDetailsODataV1
    {
        public BaseODataResponseSolveZoCurrentUserDetailsODataV1()
        {
        }


        /// <summary>
        /// Keeps the references it is given; a null result stays null, and no default object is
        /// created.
        /// </summary>
        public BaseODataResponseSolveZoCurrentUserDetailsODataV1(object metadata = null, SolveZoCurrentUserDetailsODataV1 result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoCurrentUserDetailsODataV1 Result { get; set; }
    }
}
