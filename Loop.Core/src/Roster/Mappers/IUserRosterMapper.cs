/*
 * Declares three overloads that map different user details response shapes to the same
 * RosterUserDetails, and one that maps customer details.
 */
using Loop.Core.Roster.Dto;
using Loop.Core.Roster.Models.Users;

namespace Loop.Core.Roster.Mappers
{
    public interface IUserRosterMapper
    {
        RosterUserDetails MapUserDetails(UserDetails userDetails);

        RosterUserDetails MapUserDetails(HealthRosterUserDetailsODataResponseV1Response userDetailsResponse);

        RosterUserDetails MapUserDetails(LoopUserDetails userDetails);

        RosterUserCustomerDetails MapUserCustomerDetails(CustomerDetails customerDetailsResponse);
    }
}
