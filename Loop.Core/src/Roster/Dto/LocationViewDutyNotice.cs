/*
 * Wraps one notice string from the JSON key "notice"; LocationViewDuty.Notices holds a list of
 * these.
 */
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationViewDutyNotice
        {
                public LocationViewDutyNotice()
                {
                }
                /// <summary>
                /// Omitting the argument leaves Notice null.
                /// </summary>
                public LocationViewDutyNotice(string notice = default(string))
                {
                        this.Notice = notice;
                }
                [JsonProperty(PropertyName = "notice")]
                public string Notice {get;set;}
        }
}
