/*
 * A thin wrapper that exposes a single SolveZoLocationActivity read from its JSON key, so callers
 * reach the activity one level below the reply object.
 */
using Microsoft.Rest;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
        #pragma warning disable 1591

        public partial class LocationActivities
        {
                public LocationActivities()
                {
                }
                /// <summary>
                /// Passing no argument leaves the wrapped activity null, as does a reply without
                /// the key.
                /// </summary>
                public LocationActivities(SolveZoLocationActivity solveZoLocationActivity = default(SolveZoLocationActivity))
                {
                        this.SolveZoLocationActivity = solveZoLocationActivity;
                }
                /// <summary>
                /// The key "solveZoLocationActivity" is the wrapper object's only field in the
                /// reply.
                /// </summary>
                [JsonProperty(PropertyName = "solveZoLocationActivity")]
                public SolveZoLocationActivity SolveZoLocationActivity {get;set;}
        }
}
