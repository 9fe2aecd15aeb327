/*
 * Declares a stateful group timeline. Initialize takes the group ID and returns a bool, while the
 * other members take no group ID, so they act on the group passed to Initialize. CurrentMember is
 * set when the current user is connected.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Groups
{
    public interface IGroupProvider
    {
        Task<bool> Initialize(int groupId, CancellationToken? cancellationToken = null);
        Task LoadMorePosts(CancellationToken? cancellationToken = null);
        GroupSummary GroupSummary { get; }
        bool HasMorePosts { get; }
        int Count { get; }
        GroupPostDto this[int index] { get; }
        List<GroupPostDto> Posts { get; set; }
        UserProfileSummary CurrentMember { get; } //When current user is connected.
        bool TryRemovePost(int postType, int postId);
        Task<bool> TryReloadPost(int postType, int postId, CancellationToken? cancellationToken = default);
    }
}
