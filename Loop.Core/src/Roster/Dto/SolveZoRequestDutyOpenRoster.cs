/*
 * Describes one open roster duty as flat string fields: its time span, unit, posting and roster,
 * each bound to a JSON name by a Newtonsoft.Json attribute. Objects are filled either through the
 * optional-argument constructor or by the serializer. The serializer uses the parameterless
 * constructor and then sets each property it finds.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoRequestDutyOpenRoster
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRequestDutyOpenRoster class.
        /// </summary>
        public SolveZoRequestDutyOpenRoster()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRequestDutyOpenRoster class.
        /// </summary>
        public SolveZoRequestDutyOpenRoster(string id = default(string), string startTime = default(string), string endTime = default(string), string unitID = default(string), string unitName = default(string), string postingID = default(string), string postingName = default(string), string rosterName = default(string))
        {
            // Each field takes its argument directly. A call with no arguments resolves to the
            // empty constructor, so every field stays null.
            Id = id;
            StartTime = startTime;
            EndTime = endTime;
            UnitID = unitID;
            UnitName = unitName;
            PostingID = postingID;
            PostingName = postingName;
            RosterName = rosterName;
        }

        [JsonProperty(PropertyName = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Start and end times are strings, so ordering or overlap checks must parse them first.
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public string StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public string EndTime { get; set; }

        [JsonProperty(PropertyName = "unitID")]
        public string UnitID { get; set; }

        [JsonProperty(PropertyName = "unitName")]
        public string UnitName { get; set; }

        [JsonProperty(PropertyName = "postingID")]
        public string PostingID { get; set; }

        [JsonProperty(PropertyName = "postingName")]
        public string PostingName { get; set; }

        [JsonProperty(PropertyName = "rosterName")]
        public string RosterName { get; set; }

    }
}
