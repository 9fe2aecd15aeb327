/*
 * Wraps a single DutyRequests object under the dutyRequests key so the JSON payload has that outer
 * shape; either constructor may leave it null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopDutyRequests {
        public LoopDutyRequests() {
        }

        public LoopDutyRequests(DutyRequests dutyRequests = null) {
            this.DutyRequests = dutyRequests;
        }

        [JsonProperty(PropertyName = "dutyRequests")]
        public DutyRequests DutyRequests { get; set; }
    }
}
