using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Collections.Generic;
using Newtonsoft.Json;
using Loop.Core.Roster.Dto;



namespace Loop.Core.Roster.Dto
{
    /// <summary>
    /// Annual leave usage for one posting and one week selection. It links to the posting, gives a
    /// usage percentage and lists the periods.
    /// </summary>
    public class AnnualLeaveWeek
    {

        
        
        /// <summary>
        /// Initializes a new instance of the AnnualLeaveWeek class.
        /// </summary>
        public AnnualLeaveWeek()
        {}

        /// <summary>
        /// Initializes a new instance of the AnnualLeaveWeek class.
        /// </summary>
        /// <param name="posting">The url to the wdp posting with properties and
        /// arrays about the posting</param>
        /// <param name="startOfWeek">Start date of the week selection for which
        /// the set was run.</param>
        /// <param name="annualLeavePercentage">Percentage of Annual Leave Usage
        /// (over all posting weeks).</param>
        /// <param name="weekPeriods">The periods that were in effect for the
        /// posting and week selection for which the set was run. Contains only
        /// the filtered periods.</param>

        public AnnualLeaveWeek(EntityReference posting = default(EntityReference), System.DateTime? startOfWeek = default(System.DateTime?), double? annualLeavePercentage = default(double?), IList<AnnualLeaveWeekPeriod> weekPeriods = default(IList<AnnualLeaveWeekPeriod>))
        {
            // Posting is an EntityReference that links to the posting, not the posting data
            // itself.
            Posting = posting;
            // StartOfWeek is the start of the week selection that the result set was run for.
            StartOfWeek = startOfWeek;
            // The percentage covers all posting weeks, not only this one. Its scale, such as 0 to
            // 1 or 0 to 100, is not fixed here.
            AnnualLeavePercentage = annualLeavePercentage;
            // Holds only the filtered periods, so not every period for the posting appears here.
            WeekPeriods = weekPeriods;
        }

        /// <summary>
        /// The url to the wdp posting with properties and arrays about the
        /// posting
        /// </summary>
        [JsonProperty(PropertyName = "posting")]
        public EntityReference Posting { get; set; }

        /// <summary>
        /// Start date of the week selection for which the set was run.
        /// </summary>
        [JsonProperty(PropertyName = "startOfWeek")]
        public System.DateTime? StartOfWeek { get; set; }

        /// <summary>
        /// Percentage of Annual Leave Usage (over all posting weeks).
        /// </summary>
        [JsonProperty(PropertyName = "annualLeavePercentage")]
        public double? AnnualLeavePercentage { get; set; }

        /// <summary>
        /// The periods that were in effect for the posting and week selection
        /// for which the set was run. Contains only the filtered periods.
        /// </summary>
        [JsonProperty(PropertyName = "weekPeriods")]
        public IList<AnnualLeaveWeekPeriod> WeekPeriods { get; set; }

    }
}
