/*
 * Bundles a person's work contracts, skills and postings as three sequences, each null until
 * assigned.
 */
using System.Collections.Generic;

namespace Loop.Core.Roster.Models.Personal
{
    public class PrivateSectionModel
    {
        public IEnumerable<WorkContractsModel> WorkContracts { get; set; }

        public IEnumerable<PersonSkillsModel> PersonSkills { get; set; }

        public IEnumerable<PersonPostingsModel> PersonPostings { get; set; }

    }
}
