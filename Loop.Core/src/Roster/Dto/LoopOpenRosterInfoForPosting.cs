/*
 * Carries open roster information for one posting as JSON: a reference to the posting, an
 * OpenRosters object, the unit's short name and the posting's name. Every property is a reference
 * type, so a key missing from the payload stays null, and the optional constructor arguments
 * behave the same way.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopOpenRosterInfoForPosting {
        public LoopOpenRosterInfoForPosting() {
        }

        public LoopOpenRosterInfoForPosting(EntityReference posting = null, OpenRosters openRosters = null, string orgUnitShortName = null, string postingName = null) {
            this.Posting = posting;
            this.OpenRosters = openRosters;
            OrgUnitShortName = orgUnitShortName;
            PostingName = postingName;
        }

        [JsonProperty(PropertyName = "posting")]
        public EntityReference Posting { get; set; }

        [JsonProperty(PropertyName = "openRosters")]
        public OpenRosters OpenRosters { get; set; }

        [JsonProperty(PropertyName = "orgUnitShortName")]
        public string OrgUnitShortName { get; set; }

        [JsonProperty(PropertyName = "postingName")]
        public string PostingName { get; set; }
    }
}
