/*
 * Carries a NonEffectiveDetails result and its metadata between C# and JSON through
 * Newtonsoft.Json.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseNonEffectiveDetails
    {
        public BaseODataResponseNonEffectiveDetails()
        {
        }


        public BaseODataResponseNonEffectiveDetails(object metadata = null, NonEffectiveDetails result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        /// <summary>
        /// If the JSON has no "result" key, Newtonsoft.Json leaves this null, so readers should
        /// check it before use.
        /// </summary>
        [JsonProperty(PropertyName = "result")]
        public NonEffectiveDetails Result { get; set; }
    }
}
