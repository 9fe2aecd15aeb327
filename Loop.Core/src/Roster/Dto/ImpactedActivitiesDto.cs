/*
 * Pairs a nullable activity id with an action string, read from the JSON keys "id" and "action".
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class ImpactedActivitiesDto
        {
                public ImpactedActivitiesDto()
                {
                }
                /// <summary>
                /// An absent id stays null rather than 0, so a missing id can be told apart from
                /// zero.
                /// </summary>
                public ImpactedActivitiesDto(int? id = default(int?), string action = default(string))
                {
                        this.Id = id;
                        this.Action = action;
                }
                [JsonProperty(PropertyName = "id")]
                public int? Id {get;set;}
                [JsonProperty(PropertyName = "action")]
                public string Action {get;set;}
        }
}
