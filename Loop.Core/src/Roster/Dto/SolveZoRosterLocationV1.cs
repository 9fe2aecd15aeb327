/*
 * Describes a roster location by ID and name together with its activities, bound to JSON names
 * through Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoRosterLocationV1
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRosterLocationV1 class.
        /// </summary>
        public SolveZoRosterLocationV1()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRosterLocationV1 class.
        /// </summary>
        public SolveZoRosterLocationV1(LocationActivities locationActivities = default(LocationActivities), string rosterLocationID = default(string), string rosterLocationName = default(string))
        {
            // Arguments are kept unchecked; an omitted one stays null.
            LocationActivities = locationActivities;
            RosterLocationID = rosterLocationID;
            RosterLocationName = rosterLocationName;
        }

        /// <summary>
        /// A reply without activities leaves this null even when the ID and name are present.
        /// </summary>
        [JsonProperty(PropertyName = "locationActivities")]
        public LocationActivities LocationActivities { get; set; }

        [JsonProperty(PropertyName = "rosterLocationID")]
        public string RosterLocationID { get; set; }

        [JsonProperty(PropertyName = "rosterLocationName")]
        public string RosterLocationName { get; set; }

    }
}
