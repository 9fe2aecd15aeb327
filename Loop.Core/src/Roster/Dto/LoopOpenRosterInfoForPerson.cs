/*
 * Wraps one OpenRosterInfoForPosting object under the openRosterInfoForPosting key, giving the
 * JSON payload its outer shape; either constructor may leave it null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopOpenRosterInfoForPerson {
        public LoopOpenRosterInfoForPerson() {
        }

        public LoopOpenRosterInfoForPerson(OpenRosterInfoForPosting openRosterInfoForPosting = null) {
            OpenRosterInfoForPosting = openRosterInfoForPosting;
        }

        [JsonProperty(PropertyName = "openRosterInfoForPosting")]
        public OpenRosterInfoForPosting OpenRosterInfoForPosting { get; set; }
    }
}
