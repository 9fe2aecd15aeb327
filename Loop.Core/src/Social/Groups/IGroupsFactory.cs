/*
 * Declares merging invited and joined group lists into a list of GroupsGroup sections.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups
{
    public interface IGroupsFactory
    {
        IList<GroupsGroup> GetGroupedGroups(IList<ApiGroup> groupsInvites, IList<ApiGroup> joinedGroups);
    }
}
