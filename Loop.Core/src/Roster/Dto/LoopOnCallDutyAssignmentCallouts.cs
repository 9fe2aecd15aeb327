/*
 * Wraps the list of callouts for an on-call duty assignment under the callouts key; the list may
 * be null when not supplied.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopOnCallDutyAssignmentCallouts {
        public LoopOnCallDutyAssignmentCallouts() {
        }

        public LoopOnCallDutyAssignmentCallouts(IList<LoopCallout> callouts = null) {
            Callouts = callouts;
        }

        [JsonProperty(PropertyName = "callouts")]
        public IList<LoopCallout> Callouts { get; set; }
    }
}
