/*
 * Declares timeline loading for the four kinds named by TimelineType, through generic methods that
 * take the kind and through per-kind methods for main, user profile, page and group timelines.
 * Each kind has an initializer returning TimelineInfoAndPostsModel and a fetch returning
 * TimelinePostModel items. User profile, page and group also have a remove call that takes the
 * post to remove plus the current posts. CanFetchMore answers from the kind and the moderator
 * flag.
 */
using Loop.Core.Social.Dto;
using Loop.Core.Social.Timeline.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Timeline
{
    public interface IBaseTimelineService
    {
        /// <summary>
        /// The token is a required CancellationToken here, unlike the nullable optional tokens of
        /// GetItemsAsync and LikeOrUnlikePostAsync.
        /// </summary>
        Task<TimelineInfoAndPostsModel> InitializeTimelineAsync(TimelineType timelineType, int id, bool isAdminOrModerator,
            int? customerId,
            CancellationToken cancellationToken);

        Task<IEnumerable<TimelinePostModel>> GetItemsAsync(TimelineType timelineType, bool isAdminOrModerator, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes the current posts as well as the post to remove and returns a sequence of posts
        /// rather than a flag.
        /// </summary>
        Task<IEnumerable<TimelinePostModel>> RemovePostsAsync(TimelineType timelineType,
            IFeedPost postToRemove,
            IEnumerable<TimelinePostModel> allPosts,
            bool isAdminOrModerator,
            int? customerId,
            CancellationToken cancellationToken);

        /// <summary>
        /// Main initialization takes only a token: no id, moderator flag or customer id.
        /// </summary>
        Task<TimelineInfoAndPostsModel> InitializeMainTimelineAsync(CancellationToken cancellationToken);

        Task<IEnumerable<TimelinePostModel>> GetTimelinePostsAsync(CancellationToken cancellationToken);

        /// <summary>
        /// Only the user profile initializer takes a count of items; the page and group ones take
        /// just the timeline id, moderator flag and customer id.
        /// </summary>
        Task<TimelineInfoAndPostsModel> InitializeUserProfileTimelineAsync(
            int profileId,
            int numberOfItemsToFetch,
            bool isAdminOrModerator,
            int customerId,
            CancellationToken cancellationToken);

        /// <summary>
        /// User profile posts continue from oldestPostId and fetch 20 items unless told otherwise,
        /// while the main, page and group fetches take no position or count.
        /// </summary>
        Task<IEnumerable<TimelinePostModel>> GetUserProfilePostsAsync(
            int timelineId,
            int oldestPostId,
            bool isAdminOrModerator,
            int customerId,
            int numberOfItemsToFetch = 20,
            CancellationToken cancellationToken = default);

        Task<IEnumerable<TimelinePostModel>> RemoveUserProfilePostsAsync(IFeedPost postToRemove,
            IEnumerable<TimelinePostModel> allPosts,
            bool isAdminOrModerator,
            int? customerId,
            CancellationToken cancellationToken);

        Task<TimelineInfoAndPostsModel> InitializePageTimelineAsync(
            int timelineId,
            bool isAdminOrModerator,
            int customerId,
            CancellationToken cancellationToken);

        Task<IEnumerable<TimelinePostModel>> GetPagePostsAsync(CancellationToken cancellationToken);

        Task<IEnumerable<TimelinePostModel>> RemovePagePostsAsync(IFeedPost postToRemove,
            IEnumerable<TimelinePostModel> allPosts,
            bool isAdminOrModerator,
            int? customerId,
            CancellationToken cancellationToken);

        Task<TimelineInfoAndPostsModel> InitializeGroupTimelineAsync(
            int timelineId,
            bool isAdminOrModerator,
            int customerId,
            CancellationToken cancellationToken);

        /// <summary>
        /// Of the per-kind fetches, only the group one takes the moderator flag.
        /// </summary>
        Task<IEnumerable<TimelinePostModel>> GetGroupPostsAsync(bool isAdminOrModerator, CancellationToken cancellationToken);

        Task<IEnumerable<TimelinePostModel>> RemoveGroupPostsAsync(IFeedPost postToRemove,
            IEnumerable<TimelinePostModel> allPosts,
            bool isAdminOrModerator,
            int? customerId,
            CancellationToken cancellationToken);

        /// <summary>
        /// Takes the whole TimelinePostModel, and no parameter says whether to like or unlike.
        /// </summary>
        Task LikeOrUnlikePostAsync(TimelinePostModel post, CancellationToken? cancellationToken = null);

        bool CanFetchMore(TimelineType timelineType, bool isAdminOrModerator);

        /// <summary>
        /// customer and groupName are optional and default to null.
        /// </summary>
        TimelinePostModel CreatePostModel(IFeedPost post, string customer = null, string groupName = null);
    }
}
