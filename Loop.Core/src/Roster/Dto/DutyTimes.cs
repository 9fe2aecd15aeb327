using Newtonsoft.Json;
using System;

namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Wrapper representing a DutyTimes in a Json Api
    /// </summary>
    public class DutyTimes
    {
        /// <summary>
        /// Parameterless constructor for DutyTimes
        /// </summary>
        public DutyTimes()
        {
        }

        /// <summary>
        /// Constructor for DutyTimes
        /// </summary>
        /// <param name="startTime">StartTime <see cref="DateTime"/></param>
        /// <param name="endTime">EndTime <see cref="DateTime"/></param>
        /// <param name="startTimeString">StartTimeString <see cref="DateTime"/></param>
        /// <param name="endTimeString">EndTimeString <see cref="DateTime"/></param>
        /// <param name="workTime">WorkTime</param> 
        /// <param name="restTimeInMinutes">RestTimeInMinutes</param>
        /// <param name="workTimeInMinutes">WorkTimeInMinutes</param>
        /// <param name="restTime">RestTime</param>
        /// <param name="plannedStartTime">PlannedStartTime <see cref="DateTime"/></param>
        /// <param name="plannedEndTime">PlannedEndTime <see cref="DateTime"/></param>
        /// <param name="validDate">ValidDate <see cref="DateTime"/></param>    	
        public DutyTimes(DateTime? startTime = null, DateTime? endTime = null, DateTime? startTimeString = null, DateTime? endTimeString = null, string workTime = null, int? restTimeInMinutes = null, int? workTimeInMinutes = null, string restTime = null, DateTime? plannedStartTime = null, DateTime? plannedEndTime = null, DateTime? validDate = null)
        {
            // Every parameter defaults to null, so a caller can set any subset by name and leave
            // the rest unset; a null nullable is serialized by Newtonsoft.Json as an explicit null
            // unless the serializer settings drop nulls.
            this.StartTime = startTime;
            this.EndTime = endTime;
            // StartTimeString and EndTimeString are typed DateTime? despite their names, so the
            // JSON values under "startTimeString" and "endTimeString" must parse as dates or
            // deserialization fails.
            this.StartTimeString = startTimeString;
            this.EndTimeString = endTimeString;
            // WorkTime and RestTime are free strings kept beside the integer minute counts;
            // nothing here keeps the two forms in step, so a caller setting one should set the
            // other.
            this.WorkTime = workTime;
            this.RestTimeInMinutes = restTimeInMinutes;
            this.WorkTimeInMinutes = workTimeInMinutes;
            this.RestTime = restTime;
            // Planned times sit beside StartTime and EndTime as separate fields, so actual and
            // planned times can differ without either overwriting the other.
            this.PlannedStartTime = plannedStartTime;
            this.PlannedEndTime = plannedEndTime;
            this.ValidDate = validDate;
        }


        /// <summary>
        /// Json wrapper for StartTime
        /// </summary>
        [JsonProperty(PropertyName = "startTime")]
        public DateTime? StartTime { get; set; }

        /// <summary>
        /// Json wrapper for EndTime
        /// </summary>
        [JsonProperty(PropertyName = "endTime")]
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Json wrapper for StartTimeString
        /// </summary>
        [JsonProperty(PropertyName = "startTimeString")]
        public DateTime? StartTimeString { get; set; }

        /// <summary>
        /// Json wrapper for EndTimeString
        /// </summary>
        [JsonProperty(PropertyName = "endTimeString")]
        public DateTime? EndTimeString { get; set; }

        /// <summary>
        /// Json wrapper for WorkTime
        /// </summary>
        [JsonProperty(PropertyName = "workTime")]
        public string WorkTime { get; set; }

        /// <summary>
        /// Json wrapper for RestTimeInMinutes
        /// </summary>
        [JsonProperty(PropertyName = "restTimeInMinutes")]
        public int? RestTimeInMinutes { get; set; }

        /// <summary>
        /// Json wrapper for WorkTimeInMinutes
        /// </summary>
        [JsonProperty(PropertyName = "workTimeInMinutes")]
        public int? WorkTimeInMinutes { get; set; }

        /// <summary>
        /// Json wrapper for RestTime
        /// </summary>
        [JsonProperty(PropertyName = "restTime")]
        public string RestTime { get; set; }

        /// <summary>
        /// Json wrapper for PlannedStartTime 
        /// </summary>
        [JsonProperty(PropertyName = "plannedStartTime")]
        public DateTime? PlannedStartTime { get; set; }

        /// <summary>
        /// Json wrapper for PlannedEndTime 
        /// </summary>
        [JsonProperty(PropertyName = "plannedEndTime")]
        public DateTime? PlannedEndTime { get; set; }

        /// <summary>
        /// Json wrapper for ValidDate 
        /// </summary>
        [JsonProperty(PropertyName = "validDate")]
        public DateTime? ValidDate { get; set; }
    }
}
