/*
 * Declares whether an item has a location, which parts of the location may be shown, and the
 * location details themselves.
 */
using Loop.Core.Roster.Models.Location;

namespace Loop.Core.Roster.Models.Common
{
    public interface IRosterItemLocationDetails
    {
        bool HasLocation { get; set; }

        bool CanViewFullLocationDetails { get; set; }

        bool CanViewAddressLines { get; set; }

        bool CanViewFullAddress { get; set; }

        LocationDetails RosterLocationDetails { get; set; }
    }
}
