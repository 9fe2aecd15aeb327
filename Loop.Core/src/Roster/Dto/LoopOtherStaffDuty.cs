/*
 * Describes one other-staff duty: shift name, start and end times, work and rest figures,
 * requirement, team and activity profile, plus the people on it. People can arrive under either
 * "loopOtherStaffPersons" or the write-only alias "OtherStaffPerson". The alias only fills the
 * main list while that list is still empty, so LoopOtherStaffPersons is the single list callers
 * read.
 */
using System.Collections.Generic;
using Loop.Core.Utilities;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopOtherStaffDuty
    {
        public LoopOtherStaffDuty()
        {
        }

        /// <summary>
        /// Copies each argument unchanged and never touches the alias setter. HasPriorityRequest is
        /// not a parameter, so it stays false.
        /// </summary>
        public LoopOtherStaffDuty(
            IList<LoopOtherStaffPerson> loopOtherStaffPersons = null,
            string shiftName = null,
            string shiftStartTime = null,
            string shiftEndTime = null,
            int? shiftWorkTime = null,
            int? shiftRestTime = null,
            string requirementName = null,
            string teamName = null,
            string activityProfileName = null)
        {
            LoopOtherStaffPersons = loopOtherStaffPersons;
            ShiftName = shiftName;
            ShiftStartTime = shiftStartTime;
            ShiftEndTime = shiftEndTime;
            ShiftWorkTime = shiftWorkTime;
            ShiftRestTime = shiftRestTime;
            RequirementName = requirementName;
            TeamName = teamName;
            ActivityProfileName = activityProfileName;
        }

        [JsonProperty(PropertyName = "loopOtherStaffPersons")]
        public IList<LoopOtherStaffPerson> LoopOtherStaffPersons { get; set; }

        /// <summary>
        /// With no getter, Json.NET never writes this alias out, so serialized output carries only
        /// "loopOtherStaffPersons". Json.NET sets keys in the order they appear in the JSON. If the
        /// alias comes first and is adopted, a later "loopOtherStaffPersons" key still replaces it.
        /// If the main key comes first with entries, the alias is ignored.
        /// </summary>
        [JsonProperty(PropertyName = "OtherStaffPerson")]
        public IList<LoopOtherStaffPerson> OtherStaffPersons {
          set
          {
            if (!value.IsNullOrEmpty() && LoopOtherStaffPersons.IsNullOrEmpty())
              LoopOtherStaffPersons = value;
          }
        }

        [JsonProperty(PropertyName = "shiftName")]
        public string ShiftName { get; set; }

        [JsonProperty(PropertyName = "shiftStartTime")]
        public string ShiftStartTime { get; set; }

        [JsonProperty(PropertyName = "shiftEndTime")]
        public string ShiftEndTime { get; set; }

        [JsonProperty(PropertyName = "shiftWorkTime")]
        public int? ShiftWorkTime { get; set; }

        [JsonProperty(PropertyName = "shiftRestTime")]
        public int? ShiftRestTime { get; set; }

        [JsonProperty(PropertyName = "requirementName")]
        public string RequirementName { get; set; }

        [JsonProperty(PropertyName = "teamName")]
        public string TeamName { get; set; }

        [JsonProperty(PropertyName = "activityProfileName")]
        public string ActivityProfileName { get; set; }

        [JsonProperty(PropertyName = "hasPriorityRequest")]
        public bool HasPriorityRequest { get; set; }
    }
}
