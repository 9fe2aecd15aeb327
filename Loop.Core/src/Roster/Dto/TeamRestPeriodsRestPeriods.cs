/*
 * Wraps a single RestPeriodEntry under the camel-case "restPeriodEntry" key, which is null when
 * absent or not passed in.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class TeamRestPeriodsRestPeriods
    {
        public TeamRestPeriodsRestPeriods()
        {
        }

        public TeamRestPeriodsRestPeriods(RestPeriodEntry restPeriodEntry = default)
        {
            RestPeriodEntry = restPeriodEntry;
        }

        [JsonProperty(PropertyName = "restPeriodEntry")]
        public RestPeriodEntry RestPeriodEntry { get; set; }
    }
}
