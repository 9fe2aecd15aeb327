/*
 * Json.NET model for a duty request split into nested parts: summary, times, icon keys, location
 * and notes. Unlike the flat SolveZoDutyRequestsOData, it holds no scalar fields of its own. It
 * shares its location and notes types with
 * SolveZoDutyAssignmentsODataSolveZoDutyAssignmentsODataV1.
 */
using Newtonsoft.Json;
using Microsoft.Rest;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1
    {
        public SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1()
        {
        }

        /// <summary>
        /// All five arguments default to null, so named arguments can fill only some parts;
        /// Json.NET uses the empty constructor instead.
        /// </summary>
        public SolveZoDutyRequestsODataSolveZoDutyRequestsODataV1(DutySummary dutySummary = null, DutyTimes dutyTimes = null, RequestIconKeys requestIconKeys = null, RosterLocationDetailsRosterLocationDetailsV1 rosterLocationDetails = null, DutyNotesTextDutyNotesTextV1 dutyNotesText = null)
        {
            DutySummary = dutySummary;
            DutyTimes = dutyTimes;
            RequestIconKeys = requestIconKeys;
            // Typed as RosterLocationDetailsRosterLocationDetailsV1, not the RosterLocationDetails
            // used by SolveZoDutyRequestsOData, so location values from the two request types are
            // not interchangeable.
            RosterLocationDetails = rosterLocationDetails;
            DutyNotesText = dutyNotesText;
        }

        /// <summary>
        /// Gets or sets dutySummary
        /// </summary>
        [JsonProperty(PropertyName = "dutySummary")]
        public DutySummary DutySummary { get; set; }

        /// <summary>
        /// Gets or sets dutyTimes
        /// </summary>
        [JsonProperty(PropertyName = "dutyTimes")]
        public DutyTimes DutyTimes { get; set; }

        /// <summary>
        /// Gets or sets requestIconKeys
        /// </summary>
        [JsonProperty(PropertyName = "requestIconKeys")]
        public RequestIconKeys RequestIconKeys { get; set; }

        /// <summary>
        /// Gets or sets rosterLocationDetails
        /// </summary>
        [JsonProperty(PropertyName = "rosterLocationDetails")]
        public RosterLocationDetailsRosterLocationDetailsV1 RosterLocationDetails { get; set; }

        /// <summary>
        /// Gets or sets dutyNotesText
        /// </summary>
        [JsonProperty(PropertyName = "dutyNotesText")]
        public DutyNotesTextDutyNotesTextV1 DutyNotesText { get; set; }
    }
}
