/*
 * Carries a SolveZoEntitlements result and its metadata to and from JSON through Newtonsoft.Json.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseSolveZoEntitlements
    {
        public BaseODataResponseSolveZoEntitlements()
        {
        }


        public BaseODataResponseSolveZoEntitlements(object metadata = null, SolveZoEntitlements result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        /// <summary>
        /// The key is matched by the attribute name "metadata", not by the C# property name.
        /// </summary>
        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public SolveZoEntitlements Result { get; set; }
    }
}
