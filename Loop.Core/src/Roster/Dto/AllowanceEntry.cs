using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// One allowance line on a timesheet. WorkRateID, ReasonID and ManuallyEntered are nullable,
    /// but TimesheetEntryBreakdownID is not.
    /// </summary>
    public class AllowanceEntry
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AllowanceEntry class.
        /// </summary>
        public AllowanceEntry()
        {}

        /// <summary>
        /// Initializes a new instance of the AllowanceEntry class.
        /// </summary>
        /// <param name="rate">The selected allowance rate.</param>
        /// <param name="duration">The duration to be allocated to the <code>
        /// workRate</code> in minutes. Can be zero</param>
        /// <param name="units">The number of units to be allocated to this
        /// allowance. Can be zero.</param>
        /// <param name="reasonID">The ID of the selected allowance
        /// reason.</param>
        /// <param name="reasonName">The name of the allowance reason
        /// selected.</param>
        /// <param name="workRateID">Work rate ID selected</param>
        /// <param name="workRateDescription">Description of the work rate
        /// selected.</param>
        /// <param name="manuallyEntered">A field indicating if the entry was
        /// manually added when reviewing the imported timesheet. (status is
        /// 'Automatically Imported')</param>
        /// <param name="timesheetEntryBreakdownID">ID of the Timesheet entry
        /// breakdown that the entry belongs to.</param>

        public AllowanceEntry(string rate = default(string), int duration = default(int), double? units = default(double?), int? reasonID = default(int?), string reasonName = default(string), int workRateID = default(int), string workRateDescription = default(string), bool manuallyEntered = default(bool), int timesheetEntryBreakdownID = default(int))
        {
            // In the constructor, duration and workRateID are non-nullable ints with default 0.
            // The matching properties are nullable.
            Rate = rate;
            // Because duration is a non-null int here, an entry built this way always carries a
            // duration, with 0 when none is passed.
            Duration = duration;
            Units = units;
            ReasonID = reasonID;
            ReasonName = reasonName;
            WorkRateID = workRateID;
            WorkRateDescription = workRateDescription;
            ManuallyEntered = manuallyEntered;
            // TimesheetEntryBreakdownID is a plain int. A missing JSON value leaves it at 0, and a
            // JSON null fails deserialization in Newtonsoft.Json.
            TimesheetEntryBreakdownID = timesheetEntryBreakdownID;
        }

        /// <summary>
        /// The selected allowance rate.
        /// </summary>
        [JsonProperty(PropertyName = "rate")]
        public string Rate { get; set; }

        /// <summary>
        /// The duration to be allocated to the &lt;code&gt;workRate&lt;/code&gt;
        /// in minutes. Can be zero
        /// </summary>
        [JsonProperty(PropertyName = "duration")]
        public int? Duration { get; set; }

        /// <summary>
        /// The number of units to be allocated to this allowance. Can be zero.
        /// </summary>
        [JsonProperty(PropertyName = "units")]
        public double? Units { get; set; }

        /// <summary>
        /// The ID of the selected allowance reason.
        /// </summary>
        [JsonProperty(PropertyName = "reasonID")]
        public int? ReasonID { get; set; }

        /// <summary>
        /// The name of the allowance reason selected.
        /// </summary>
        [JsonProperty(PropertyName = "reasonName")]
        public string ReasonName { get; set; }

        /// <summary>
        /// Work rate ID selected
        /// </summary>
        [JsonProperty(PropertyName = "workRateID")]
        public int? WorkRateID { get; set; }

        /// <summary>
        /// Description of the work rate selected.
        /// </summary>
        [JsonProperty(PropertyName = "workRateDescription")]
        public string WorkRateDescription { get; set; }

        /// <summary>
        /// A field indicating if the entry was manually added when reviewing
        /// the imported timesheet. (status is 'Automatically Imported')
        /// </summary>
        [JsonProperty(PropertyName = "manuallyEntered")]
        public bool? ManuallyEntered { get; set; }

        /// <summary>
        /// ID of the Timesheet entry breakdown that the entry belongs to.
        /// </summary>
        [JsonProperty(PropertyName = "timesheetEntryBreakdownID")]
        public int TimesheetEntryBreakdownID { get; set; }

    }
}
