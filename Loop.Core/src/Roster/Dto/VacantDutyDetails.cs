/*
 * Details of one vacant duty: a rest start kept as text, planned work time and duration as
 * nullable integers, and the owning unit's short name.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class VacantDutyDetails
    {
        public VacantDutyDetails()
        {
        }

        public VacantDutyDetails(string plannedRestStart = default, int? plannedWorkTime = default, int? duration = default, string owningUnitShortName = default)
        {
            PlannedRestStart = plannedRestStart;
            PlannedWorkTime = plannedWorkTime;
            Duration = duration;
            OwningUnitShortName = owningUnitShortName;
        }

        /// <summary>
        /// Stored as a string, so this class does no date or time parsing of the value.
        /// </summary>
        [JsonProperty(PropertyName = "plannedRestStart")]
        public string PlannedRestStart { get; set; }

        /// <summary>
        /// This class does not fix the units of these integers, and both stay null when their keys
        /// are absent.
        /// </summary>
        [JsonProperty(PropertyName = "plannedWorkTime")]
        public int? PlannedWorkTime { get; set; }

        [JsonProperty(PropertyName = "duration")]
        public int? Duration { get; set; }

        [JsonProperty(PropertyName = "owningUnitShortName")]
        public string OwningUnitShortName { get; set; }
    }
}
