/*
 * Wraps a list of NonEffRuleBreakage under the JSON key "ruleBreakages". The list is null unless
 * it is passed to the constructor or present in the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopRuleRuleBreakagesLoopRuleBreakages
    {
        public LoopRuleRuleBreakagesLoopRuleBreakages()
        {
        }

        public LoopRuleRuleBreakagesLoopRuleBreakages(
            IList<NonEffRuleBreakage> ruleBreakages = null)
        {
            RuleBreakages = ruleBreakages;
        }

        [JsonProperty(PropertyName = "ruleBreakages")]
        public IList<NonEffRuleBreakage> RuleBreakages { get; set; }
    }
}
