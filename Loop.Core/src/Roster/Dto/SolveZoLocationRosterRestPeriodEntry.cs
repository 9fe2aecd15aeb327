/*
 * Gives one rest period as a start and a duration, both strings mapped to JSON members, with no
 * parsing, units or range checks applied here.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoLocationRosterRestPeriodEntry
    {
        public SolveZoLocationRosterRestPeriodEntry() { }

        public SolveZoLocationRosterRestPeriodEntry(string duration = null, string start = null)
        {
            this.Duration = duration;
            this.Start = start;
        }

        [JsonProperty(PropertyName = "duration")]
        public string Duration {get;set;}


        [JsonProperty(PropertyName = "start")]
        public string Start {get;set;}
    }
}
