/*
 * Plain holder of a user's customer-level settings: a version string, the AppFeatures set and
 * three admin flags, with no logic.
 */
using Loop.Core.Features;

namespace Loop.Core.Roster.Models.Users
{
    public class RosterUserCustomerDetails
    {
        public string HealthRosterVersion { get; set; }
        public AppFeatures AppFeatures { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsPremiumAdmin { get; set; }
        public bool IsOrganisationPageAdmin { get; set; }
    }
}
