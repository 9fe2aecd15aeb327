/*
 * An observable list of groups, labelled with a name and a membership status. The constructor
 * copies the given items, so later edits to that list are not reflected here.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Loop.Core.Common.Enums;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class GroupsGroup : ObservableCollection<ApiGroup>
    {
        public GroupsGroup(string name, GroupMembershipStatus membershipStatus, IList<ApiGroup> groups) : base(groups)
        {
            Name = name;
            Status = membershipStatus;
        }

        public GroupMembershipStatus Status { get; set; }
        public string Name { get; set; }
    }
}
