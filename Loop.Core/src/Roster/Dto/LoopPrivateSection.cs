/*
 * Groups a person's work contracts, skills and postings. Each C# name drops the "Person" prefix of
 * its JSON key, and with no constructor every list starts null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto
{
    public class LoopPrivateSection
    {
        [JsonProperty(PropertyName = "PersonWorkContracts")]
        public IList<LoopWorkContracts> WorkContracts { get; set; }

        [JsonProperty(PropertyName = "PersonSkills")]
        public IList<LoopPersonSkills> Skills { get; set; }

        [JsonProperty(PropertyName = "PersonPostings")]
        public IList<PersonPostings> Postings { get; set; }
    }
}
