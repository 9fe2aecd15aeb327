/*
 * A group search result that adds a member count, a settable private flag and the membership
 * status.
 */
using Loop.Core.Common.Enums;

namespace Loop.Core.Common.Search
{
    public interface IGlobalSearchGroupItem : IGlobalSearchItem
    {
        int Members { get; }
        bool Private { get; set; }
        GroupMembershipStatus GroupMembershipStatus { get; }
    }
}
