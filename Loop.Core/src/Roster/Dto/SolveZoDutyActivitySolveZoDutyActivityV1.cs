/*
 * Json.NET binding for a payload whose only field is a dutyActivity object; Json.NET uses the
 * empty constructor, then fills DutyActivity from the "dutyActivity" key.
 */
using Newtonsoft.Json;
using Microsoft.Rest;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoDutyActivitySolveZoDutyActivityV1
    {
        public SolveZoDutyActivitySolveZoDutyActivityV1()
        {
        }

        public SolveZoDutyActivitySolveZoDutyActivityV1(DutyActivityDutyActivityV1 dutyActivity = null)
        {
            DutyActivity = dutyActivity;
        }

        /// <summary>
        /// Gets or sets dutyActivity
        /// </summary>
        [JsonProperty(PropertyName = "dutyActivity")]
        public DutyActivityDutyActivityV1 DutyActivity { get; set; }
    }
}
