/*
 * Builds the two sections of the groups list, with invites first and joined groups second. Each
 * section has a translated heading and a membership status.
 */
using System.Collections.Generic;
using Loop.Core.Abstractions;
using Loop.Core.Common.Enums;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups
{
    public class GroupsFactory : IGroupsFactory
    {
        private readonly ILocalizationService _localizationService;

        public GroupsFactory(ILocalizationService localizationService)
        {
            _localizationService = localizationService;
        }

        /// <summary>
        /// Null input lists become empty ones, so both sections are always present. For example,
        /// null invites gives an Invited section with no groups.
        /// </summary>
        public IList<GroupsGroup> GetGroupedGroups(IList<ApiGroup> groupsInvites,
            IList<ApiGroup> joinedGroups)
        {
            return new List<GroupsGroup>
            {
                new GroupsGroup(
                    _localizationService.Translate("Invites"),
                    GroupMembershipStatus.Invited, groupsInvites ?? new List<ApiGroup>()),
                new GroupsGroup(
                    _localizationService.Translate("MyGroups"),
                    GroupMembershipStatus.Member, joinedGroups ?? new List<ApiGroup>())
            };
        }
    }
}
