/*
 * Wraps a single Postings object under the JSON key postings; a payload without that key gives an
 * instance whose Postings is null.
 */
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class SolveZoOrgUnitsFromTrust
    {
        [JsonProperty(PropertyName = "postings")]
        public Postings Postings { get; set; }

        public SolveZoOrgUnitsFromTrust()
        {
        }

        public SolveZoOrgUnitsFromTrust(Postings postings = default(Postings))
        {
            this.Postings = postings;
        }
    }
}
