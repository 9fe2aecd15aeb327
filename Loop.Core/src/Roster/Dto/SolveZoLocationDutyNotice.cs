/*
 * Wraps one notice text under the JSON member "notice", which is null when that member is missing.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoLocationDutyNotice
    {
        public SolveZoLocationDutyNotice() { }

        public SolveZoLocationDutyNotice(string notice = null)
        {
            this.Notice = notice;
        }

        [JsonProperty(PropertyName = "notice")]
        public string Notice {get;set;}
    }
}
