/*
 * Holds a rule-breakage result and its metadata under the JSON keys "metadata" and "result", which
 * Newtonsoft.Json reads and writes through the attributes below.
 */
namespace Loop.Core.Roster.Dto
{
    using Newtonsoft.Json;

    public class BaseODataResponseLoopRuleBreakages
    {
        public BaseODataResponseLoopRuleBreakages()
        {
        }


        public BaseODataResponseLoopRuleBreakages(object metadata = null, LoopRuleRuleBreakagesLoopRuleBreakages result = null)
        {
            Metadata = metadata;
            Result = result;
        }



        /// <summary>
        /// Declared as object, so Newtonsoft.Json stores whatever token arrives, such as a JObject,
        /// and checks no shape.
        /// </summary>
        [JsonProperty(PropertyName = "metadata")]
        public object Metadata { get; set; }


        [JsonProperty(PropertyName = "result")]
        public LoopRuleRuleBreakagesLoopRuleBreakages Result { get; set; }
    }
}
