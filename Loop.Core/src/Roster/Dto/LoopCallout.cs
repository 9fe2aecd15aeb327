/*
 * Carries one callout as JSON through Newtonsoft.Json, with each property bound to the camel-case
 * key in its attribute. Most values are nullable, so a key missing from the payload leaves the
 * property null, while WorkRateId and TimesheetEntryReasonId are plain ints that read as 0 when
 * absent.
 */
using System;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto {
    public class LoopCallout {
        [JsonProperty(PropertyName = "startTime")]
        public DateTime? StartTime { get; set; }

        [JsonProperty(PropertyName = "endTime")]
        public DateTime? EndTime { get; set; }

        [JsonProperty(PropertyName = "duration")]
        public int? Duration { get; set; }

        [JsonProperty(PropertyName = "entry")]
        public int? Entry { get; set; }

        [JsonProperty(PropertyName = "isDeleted")]
        public bool? IsDeleted { get; set; }

        [JsonProperty(PropertyName = "workRate")]
        public EntityReference WorkRate { get; set; }

        [JsonProperty(PropertyName = "workRateId")]
        public int WorkRateId { get; set; }

        [JsonProperty(PropertyName = "timesheetEntryReason")]
        public EntityReference TimesheetEntryReason { get;set; }

        [JsonProperty(PropertyName = "timesheetEntryReasonId")]
        public int TimesheetEntryReasonId { get; set; }

        [JsonProperty(PropertyName = "rateTitle")]
        public string RateTitle { get;set; }

        [JsonProperty(PropertyName = "reasonTitle")]
        public string ReasonTitle { get;set; }


        /// <summary>
        /// Write-only alias: Json.NET can fill it from the timesheetEntryBreakdownID key but never
        /// writes it out, because it has no getter. A non-null value lands in Entry only while
        /// Entry is still empty, so with entry 5 and breakdown id 9 in the same payload Entry ends
        /// as 5 whichever key is read first; an explicit null here changes nothing.
        /// </summary>
        [JsonProperty(PropertyName = "timesheetEntryBreakdownID")]
        public int? TimesheetEntryBreakdownID {
            set {
                if (value.HasValue) {
                    if (!this.Entry.HasValue) {
                        this.Entry = value;
                    }
                }
            }
        }
    }
}
