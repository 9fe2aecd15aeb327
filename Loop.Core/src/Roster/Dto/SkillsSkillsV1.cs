/*
 * Wraps a person-skills list under the camel-case "personSkills" key.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Loop.Core.Roster.Dto

{
    public class SkillsSkillsV1
    {
        public SkillsSkillsV1()
        {
        }

        /// <summary>
        /// Both constructors leave PersonSkills null unless a list is passed. The call new
        /// SkillsSkillsV1() picks the parameterless overload.
        /// </summary>
        public SkillsSkillsV1(IList<SolveZoPersonSkillsODataV1> personSkills = default)
        {
            PersonSkills = personSkills;
        }

        [JsonProperty(PropertyName = "personSkills")]
        public IList<SolveZoPersonSkillsODataV1> PersonSkills { get; set; }
    }
}
