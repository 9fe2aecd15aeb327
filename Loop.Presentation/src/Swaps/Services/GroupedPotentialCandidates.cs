using System.Collections.Generic;

namespace Loop.Presentation.Swaps.Services
{
    /// <summary>
    /// The swap candidates of one team, one row a person, as the swaps week lists them under the
    /// team's name.
    /// </summary>
    public class GroupedPotentialCandidates : List<PotentialCandidatePerson>
    {
        public GroupedPotentialCandidates(string team, IEnumerable<PotentialCandidatePerson> people) : base(people)
        {
            Team = team;
        }

        public string Team { get; }
    }
}
