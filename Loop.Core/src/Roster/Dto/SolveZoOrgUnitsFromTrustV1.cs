/*
 * Same envelope as SolveZoOrgUnitsFromTrust, but the postings key binds to PostingsPostingsV1, so
 * the class chosen for deserialization decides the nested type.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoOrgUnitsFromTrustV1
    {
        [JsonProperty(PropertyName = "postings")]
        public PostingsPostingsV1 Postings { get; set; }

        public SolveZoOrgUnitsFromTrustV1()
        {
        }

        public SolveZoOrgUnitsFromTrustV1(PostingsPostingsV1 postings = default(PostingsPostingsV1))
        {
            this.Postings = postings;
        }
    }
}
