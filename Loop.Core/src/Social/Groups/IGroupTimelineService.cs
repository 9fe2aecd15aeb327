/*
 * Declares group timeline reads: an initial timeline for a group, further posts from a starting
 * post, and a single post. customerId and startFromPostId are optional and default to null.
 * GetGroupTimelinePostAsync needs only the post ID, not the group.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups
{
    /// <summary>
    /// Service for retrieving the timeline and posts for groups.
    /// </summary>
    public interface IGroupTimelineService
    {
        Task<QueryResult<GroupTimelineDto>> GetGroupTimelineAsync(int groupId, int numberOfPostsToFetch,
            int? customerId = null, CancellationToken? cancellationToken = null);

        Task<QueryResult<GroupPostsCollectionDto>> GetGroupTimelinePostsAsync(int groupId, int numberOfPostsToFetch,
            int? startFromPostId = null, int? customerId = null, CancellationToken? cancellationToken = null);

        Task<QueryResult<GroupPostDto>> GetGroupTimelinePostAsync(int postId,
            int? customerId = null, CancellationToken? cancellationToken = null);
    }
}
