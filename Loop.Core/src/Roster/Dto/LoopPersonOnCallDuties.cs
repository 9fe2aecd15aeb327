/*
 * Wraps a person's LoopOnCallDuty list under the JSON key "onCallDuties". The list stays null
 * unless it is passed to the constructor or present in the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopPersonOnCallDuties
    {
        public LoopPersonOnCallDuties()
        {
        }

        public LoopPersonOnCallDuties(
            IList<LoopOnCallDuty> onCallDuties = null)
        {
            OnCallDuties = onCallDuties;
        }

        [JsonProperty(PropertyName = "onCallDuties")]
        public IList<LoopOnCallDuty> OnCallDuties { get; set; }
    }
}
