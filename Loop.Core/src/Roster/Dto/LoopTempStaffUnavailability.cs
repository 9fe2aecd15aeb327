/*
 * Describes one temp staff unavailability entry using the availability detail type. Its alias
 * setter also derives the detail's StartDate from the StartTime text.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopTempStaffUnavailability
    {
        [JsonProperty(PropertyName = "tempStaffUnavailability")]
        public EntityReference TempStaffUnavailability { get; set; }

        [JsonProperty(PropertyName = "tempStaffUnavailabilityId")]
        public int TempStaffUnavailabilityId { get; set; }

        [JsonProperty(PropertyName = "loopTempStaffAvailabilityDetail")]
        public LoopTempStaffAvailabilityDetail LoopTempStaffAvailabilityDetail { get; set; }

        [JsonProperty(PropertyName = "tempStaffUnavailabilityDetail")]
        public LoopTempStaffAvailabilityDetail TempStaffUnavailabilityDetail {
            set
            {
                // Only the first non-null detail is adopted. Because value itself is stored,
                // writing StartDate also changes the caller's object. TryParse uses the current
                // culture, a time-only StartTime gets today's date, and unparsable text leaves
                // StartDate unchanged.
                if (value != null && LoopTempStaffAvailabilityDetail == null)
                {
                    LoopTempStaffAvailabilityDetail = value;
                    if (DateTime.TryParse(value.StartTime, out var startDate))
                        LoopTempStaffAvailabilityDetail.StartDate = startDate.Date;
                }
            }
        }
    }
}
