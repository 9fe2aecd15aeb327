using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Loop Duty Activity details.
    /// </summary>
    public class ActivityDetailsLoopActivityDetails
    {
        
        /// <summary>
        /// Parameterless constructor, which Newtonsoft.Json can use when it builds this object from
        /// JSON.
        /// </summary>
        public ActivityDetailsLoopActivityDetails()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see
        /// cref="ActivityDetailsLoopActivityDetails" /> class.
        /// </summary>
        /// <param name="actualStart">Actual start date and time.</param>
        /// <param name="actualEnd">Actual end date and time.</param>
        /// <param name="workTime">Work time in minutes.</param>
        /// <param name="notes">Notes.</param>
        public ActivityDetailsLoopActivityDetails(DateTime? actualStart = default, DateTime? actualEnd = default, int? workTime = default, IList<NoteEntry> notes = default)
        {
            // Times and work time are nullable, so a value left out stays null instead of becoming
            // a default date or zero.
            ActualStart = actualStart;
            ActualEnd = actualEnd;
            WorkTime = workTime;
            Notes = notes;
        }

        /// <summary>
        /// Gets or Sets ActualStart.
        /// </summary>
        [JsonProperty(PropertyName = "actualStart")]
        public DateTime? ActualStart { get; set; }

        /// <summary>
        /// Gets or Sets ActualEnd.
        /// </summary>
        [JsonProperty(PropertyName = "actualEnd")]
        public DateTime? ActualEnd { get; set; }

        /// <summary>
        /// Gets or Sets WorkTime.
        /// </summary>
        [JsonProperty(PropertyName = "workTime")]
        public int? WorkTime { get; set; }

        /// <summary>
        /// Gets or Sets Notes.
        /// </summary>
        [JsonProperty(PropertyName = "notes")]
        public IList<NoteEntry> Notes { get; set; }
    }
}
