/*
 * Holds the detail of a temp staff availability or unavailability: start date, start and end times
 * as text, a removability flag, notes, title and type.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopTempStaffAvailabilityDetail
    {
        public LoopTempStaffAvailabilityDetail()
        {
        }

        public LoopTempStaffAvailabilityDetail(
            DateTime? startDate = null,
            string startTime = null,
            string endTime = null,
            bool? canBeRemoved = null,
            string notes = null,
            string title = null,
            string type = null)
        {
            StartDate = startDate;
            StartTime = startTime;
            EndTime = endTime;
            CanBeRemoved = canBeRemoved;
            Notes = notes;
            Title = title;
            Type = type;
        }

        /// <summary>
        /// StartDate is a DateTime? while StartTime and EndTime stay strings.
        /// LoopTempStaffUnavailability fills StartDate from StartTime when that text parses.
        /// </summary>
        [JsonProperty(PropertyName = "startDate")]
        public DateTime? StartDate { get; set; }

        [JsonProperty(PropertyName = "startTime")]
        public string StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public string EndTime { get; set; }

        /// <summary>
        /// Nullable, so null means the value was not supplied rather than false.
        /// </summary>
        [JsonProperty(PropertyName = "canBeRemoved")]
        public bool? CanBeRemoved { get; set; }

        [JsonProperty(PropertyName = "notes")]
        public string Notes { get; set; }

        [JsonProperty(PropertyName = "title")]
        public string Title { get; set; }

        /// <summary>
        /// Type is free text, and nothing here limits its values.
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }
    }
}
