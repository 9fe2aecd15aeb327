/*
 * Holds one posting reference and a list of AnnualLeaveWeek entries, taken from the JSON keys
 * "posting" and "weeks".
 */
using System.Collections.Generic;
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LeaveCalendar
        {
                public LeaveCalendar()
                {
                }
                public LeaveCalendar(EntityReference posting = default(EntityReference), IList<AnnualLeaveWeek> weeks = default(IList<AnnualLeaveWeek>))
                {
                        this.Posting = posting;
                        this.Weeks = weeks;
                }
                [JsonProperty(PropertyName = "posting")]
                public EntityReference Posting {get;set;}
                /// <summary>
                /// Null when the "weeks" key is absent; an empty JSON array gives an empty list
                /// instead, so check for both before iterating.
                /// </summary>
                [JsonProperty(PropertyName = "weeks")]
                public IList<AnnualLeaveWeek> Weeks {get;set;}
        }
}
