/*
 * Holds a group id and the list of member ids to add to it.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class AddMembersToGroupDto
    {
        public int GroupId { get; set; }

        public IList<int> MemberIds { get; set; }
    }
}
