/*
 * Carries one non-effective period for a person as JSON through Newtonsoft.Json: a reference and
 * its id, start and end times, short and long reason names, a state and a group. Everything except
 * the id is a reference or nullable type, so missing keys stay null.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopNonEffective {
        public LoopNonEffective() {
        }

        /// <summary>
        /// Every parameter is optional. The id defaults to 0, which is also what a payload without
        /// personNonEffectivePeriodId produces, since that property is a plain int.
        /// </summary>
        public LoopNonEffective(EntityReference personNonEffectivePeriod = null, int personNonEffectivePeriodId = 0, DateTime? start = null, DateTime? end = null, string reasonShortName = null, string reasonLongName = null, string state = null, string group = null) {
            PersonNonEffectivePeriod = personNonEffectivePeriod;
            PersonNonEffectivePeriodId = personNonEffectivePeriodId;
            Start = start;
            End = end;
            ReasonShortName = reasonShortName;
            ReasonLongName = reasonLongName;
            State = state;
            Group = group;
        }

        [JsonProperty(PropertyName = "personNonEffectivePeriod")]
        public EntityReference PersonNonEffectivePeriod { get; set; }

        [JsonProperty(PropertyName = "personNonEffectivePeriodId")]
        public int PersonNonEffectivePeriodId { get; set; }

        [JsonProperty(PropertyName = "start")]
        public DateTime? Start { get; set; }

        [JsonProperty(PropertyName = "end")]
        public DateTime? End { get; set; }

        [JsonProperty(PropertyName = "reasonShortName")]
        public string ReasonShortName { get; set; }

        [JsonProperty(PropertyName = "reasonLongName")]
        public string ReasonLongName { get; set; }

        /// <summary>
        /// State and Group are free strings here; no value is checked against a set.
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public string State { get; set; }

        [JsonProperty(PropertyName = "group")]
        public string Group { get; set; }
    }
}
