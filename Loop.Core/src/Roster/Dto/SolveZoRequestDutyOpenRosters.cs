using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper holding the open rosters under "openRosters"; the property is null when the reply
    /// omits it.
    /// </summary>
    public class SolveZoRequestDutyOpenRosters
    {

        /// <summary>
        /// Initializes a new instance of the SolveZoRequestDutyOpenRosters class.
        /// </summary>
        public SolveZoRequestDutyOpenRosters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SolveZoRequestDutyOpenRosters class.
        /// </summary>
        public SolveZoRequestDutyOpenRosters(OpenRosters openRosters = default(OpenRosters))
        {
            OpenRosters = openRosters;
        }

        /// <summary>
        /// Null here means no open rosters were sent, so callers must guard before reading members.
        /// </summary>
        [JsonProperty(PropertyName = "openRosters")]
        public OpenRosters OpenRosters { get; set; }

    }
}
