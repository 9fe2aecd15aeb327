/*
 * Builds display models for four kinds of social feed (the main timeline, a user profile, a page
 * and a group) and sends like, archive and paging calls to the matching backend service. The
 * dispatch methods switch on TimelineType, and most per-type helpers then use isAdminOrModerator
 * to pick an admin or a regular service or provider. The main, page and group providers hold post
 * lists as shared state. Initialize fills a list, LoadMorePosts appends to it and TryRemovePost
 * drops from it, and this class reads, slices or filters that list after each call. A provider
 * must be initialized before its posts or info are read here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.AdminPanel.Groups;
using Loop.Core.Social.AdminPanel.Pages;
using Loop.Core.Social.AdminPanel.Profiles;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Feeds.ProfileTimeline;
using Loop.Core.Social.Feeds.Timeline;
using Loop.Core.Social.Groups;
using Loop.Core.Social.Pages;
using Loop.Core.Social.Pages.PageTimeline;
using Loop.Core.Social.Posts.Groups;
using Loop.Core.Social.Posts.Pages;
using Loop.Core.Social.Posts.Profiles;
using Loop.Core.Social.Timeline.Models;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Common;

namespace Loop.Core.Social.Timeline.Implementations
{
    public class BaseTimelineService : IBaseTimelineService
    {
        /// <summary>
        /// The dependencies mostly come in admin and regular pairs (profile timeline, profile
        /// posts, page posts, group provider, group post provider), and each method picks one side
        /// of a pair with isAdminOrModerator.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        private readonly ITimelineProvider _timelineProvider;
        private readonly IAdminProfileTimelineService _adminProfileTimelineService;
        private readonly IProfileTimelineService _profileTimelineService;
        private readonly IAdminProfilePostsService _adminProfilePostsService;
        private readonly IProfilePostsService _profilePostsService;
        private readonly IPageProvider _pageProvider;
        private readonly IPagesService _pagesService;
        private readonly IAdminPagePostsService _adminPagePostsService;
        private readonly IPagePostsService _pagePostsService;
        private readonly IAdminGroupProvider _adminGroupProvider;
        private readonly IGroupProvider _groupProvider;
        private readonly IAdminGroupPostProvider _adminGroupPostProvider;
        private readonly IGroupPostProvider _groupPostProvider;
        private readonly IGroupService _groupService;

        public BaseTimelineService(ILocalizationService localizationService, ITimelineProvider timelineProvider,
            IAdminProfileTimelineService adminProfileTimelineService, IProfileTimelineService profileTimelineService,
            IAdminProfilePostsService adminProfilePostsService, IProfilePostsService profilePostsService,
            IPageProvider pageProvider, IPagesService pagesService, IAdminPagePostsService adminPagePostsService,
            IPagePostsService pagePostsService, IAdminGroupProvider adminGroupProvider, IGroupProvider groupProvider,
            IAdminGroupPostProvider adminGroupPostProvider, IGroupPostProvider groupPostProvider,
            IGroupService groupService)
        {
            _localizationService = localizationService;
            _timelineProvider = timelineProvider;
            _adminProfileTimelineService = adminProfileTimelineService;
            _profileTimelineService = profileTimelineService;
            _adminProfilePostsService = adminProfilePostsService;
            _profilePostsService = profilePostsService;
            _pageProvider = pageProvider;
            _pagesService = pagesService;
            _adminPagePostsService = adminPagePostsService;
            _pagePostsService = pagePostsService;
            _adminGroupProvider = adminGroupProvider;
            _groupProvider = groupProvider;
            _adminGroupPostProvider = adminGroupPostProvider;
            _groupPostProvider = groupPostProvider;
            _groupService = groupService;
        }

        /// <summary>
        /// The call sends the state already held in IsLikedByViewer, so the caller must set the
        /// flag to the new state before calling. If the flag is true the post is liked, and if it
        /// is false it is unliked. A null post, or a PostDto of any type not tested below, does
        /// nothing.
        /// </summary>
        public async Task LikeOrUnlikePostAsync(TimelinePostModel post, CancellationToken? cancellationToken = null)
        {
            if (post == null)
                return;
            // Profile and group posts are addressed by PostId.
            if (post.PostDto is ProfilePostDto)
            {
                if (post.IsLikedByViewer)
                    await _profilePostsService.LikePost(post.PostId, cancellationToken).ConfigureAwait(false);
                else
                    await _profilePostsService.UnlikePost(post.PostId, cancellationToken).ConfigureAwait(false);
            }
            else if (post.PostDto is UserPagePostDto || post.PostDto is PageLikedByFriendsPostDto || post.PostDto is FriendCommentedPagePostDto || post.PostDto is FriendLikedPagePostDto)
            {
                if (post.IsLikedByViewer)
                    await _pagesService.LikePagePostAsync(post.QuotedPostId, cancellationToken)
                        .ConfigureAwait(false);
                else
                    await _pagesService.UnlikePagePostAsync(post.QuotedPostId).ConfigureAwait(false);
            }
            else if (post.PostDto is GroupPostDto)
            {
                if (post.IsLikedByViewer)
                    await _groupService.LikeGroupPost(post.PostId, cancellationToken).ConfigureAwait(false);
                else
                    await _groupService.UnlikeGroupPost(post.PostId, cancellationToken).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// A null customerId is passed on as 0. A type with no case here returns null rather than
        /// an empty model.
        /// </summary>
        public async Task<TimelineInfoAndPostsModel> InitializeTimelineAsync(TimelineType timelineType, int id,
            bool isAdminOrModerator, int? customerId, CancellationToken cancellationToken)
        {
            return timelineType switch
            {
                TimelineType.Main => await InitializeMainTimelineAsync(cancellationToken).ConfigureAwait(false),
                TimelineType.UserProfile => await InitializeUserProfileTimelineAsync(id, 20, isAdminOrModerator,
                    customerId ?? 0, cancellationToken).ConfigureAwait(false),
                TimelineType.Page => await InitializePageTimelineAsync(id, isAdminOrModerator, customerId ?? 0,
                    cancellationToken).ConfigureAwait(false),
                TimelineType.Group => await InitializeGroupTimelineAsync(id, isAdminOrModerator, customerId ?? 0,
                        cancellationToken)
                    .ConfigureAwait(false),
                _ => null
            };
        }

        /// <summary>
        /// A null token becomes default, meaning no cancellation. UserProfile has no case here and
        /// returns null; its paging goes through GetUserProfilePostsAsync, which takes an
        /// oldest-post id. The result holds only the newly loaded posts, or null when there are
        /// none.
        /// </summary>
        public async Task<IEnumerable<TimelinePostModel>> GetItemsAsync(TimelineType timelineType,
            bool isAdminOrModerator, CancellationToken? cancellationToken = null)
        {
            return timelineType switch
            {
                TimelineType.Main => await GetTimelinePostsAsync(cancellationToken ?? default).ConfigureAwait(false),
                TimelineType.Page => await GetPagePostsAsync(cancellationToken ?? default).ConfigureAwait(false),
                TimelineType.Group => await GetGroupPostsAsync(isAdminOrModerator, cancellationToken ?? default)
                    .ConfigureAwait(false),
                _ => null
            };
        }

        /// <summary>
        /// The post is archived on the server and dropped from the matching provider. The result is
        /// the subset of allPosts that is still present in that provider's list.
        /// </summary>
        public async Task<IEnumerable<TimelinePostModel>> RemovePostsAsync(TimelineType timelineType,
            IFeedPost postToRemove, IEnumerable<TimelinePostModel> allPosts, bool isAdminOrModerator, int? customerId,
            CancellationToken cancellationToken)
        {
            switch (timelineType)
            {
                // Main and UserProfile share one path, which archives by post type and filters
                // against the main timeline provider.
                case TimelineType.Main:
                case TimelineType.UserProfile:
                    return await RemoveUserProfilePostsAsync(postToRemove, allPosts, isAdminOrModerator, customerId,
                        cancellationToken).ConfigureAwait(false);
                case TimelineType.Page:
                    return await RemovePagePostsAsync(postToRemove, allPosts, isAdminOrModerator, customerId,
                        cancellationToken).ConfigureAwait(false);
                case TimelineType.Group:
                    return await RemoveGroupPostsAsync(postToRemove, allPosts, isAdminOrModerator, customerId,
                        cancellationToken).ConfigureAwait(false);
                // A type with no case archives nothing and returns an empty list, not null.
                default:
                    return new List<TimelinePostModel>();
            }
        }

        /// <summary>
        /// The Select is lazy, so CreatePostModel runs each time TimelinePosts is enumerated and
        /// builds fresh models every time. If the provider's Posts is null, TimelinePosts is null.
        /// </summary>
        public async Task<TimelineInfoAndPostsModel> InitializeMainTimelineAsync(CancellationToken cancellationToken)
        {
            await _timelineProvider.Initialize(cancellationToken).ConfigureAwait(false);

            var model = new TimelineInfoAndPostsModel
            {
                TimelinePosts = _timelineProvider.Posts?.Select(x => CreatePostModel(x))
            };
            return model;
        }

        /// <summary>
        /// The count is taken before loading because LoadMorePosts appends to the same list, so
        /// only the tail is new. For example, 20 posts before the call and 35 after gives
        /// GetRange(20, 15), which yields the 15 new posts. If the count did not grow, the result
        /// is null.
        /// </summary>
        public async Task<IEnumerable<TimelinePostModel>> GetTimelinePostsAsync(CancellationToken cancellationToken)
        {
            var itemCount = _timelineProvider.Posts.Count;
            await _timelineProvider.LoadMorePosts(cancellationToken).ConfigureAwait(false);
            return _timelineProvider.Posts.Count > itemCount
                ? _timelineProvider.Posts?.GetRange(itemCount, _timelineProvider.Posts.Count - itemCount)
                    .Select(x => CreatePostModel(x))
                : null;
        }

        /// <summary>
        /// The admin service is given the customerId. The regular service gets null in that slot.
        /// The raw response is kept in ProfileTimeline next to the mapped posts, and any missing
        /// link in the Data chain leaves TimelinePosts null.
        /// </summary>
        public async Task<TimelineInfoAndPostsModel> InitializeUserProfileTimelineAsync(int profileId,
            int numberOfItemsToFetch, bool isAdminOrModerator, int customerId, CancellationToken cancellationToken)
        {
            var result = isAdminOrModerator
                ? await _adminProfileTimelineService.GetProfileTimelineAsync(profileId, numberOfItemsToFetch, customerId, cancellationToken)
                : await _profileTimelineService.GetProfileTimelineAsync(profileId, numberOfItemsToFetch, null, cancellationToken);

            return new TimelineInfoAndPostsModel
            {
                TimelinePosts = result?.Data?.PostsCollection?.Posts?.Select(x => CreatePostModel(x)),
                ProfileTimeline = result
            };
        }

        /// <summary>
        /// Unlike the provider-backed feeds, this method keeps no list of its own. The caller
        /// passes oldestPostId to say where the next page starts, and gets back only the posts from
        /// that fetch, or null if the response has none.
        /// </summary>
        public async Task<IEnumerable<TimelinePostModel>> GetUserProfilePostsAsync(int timelineId, int oldestPostId,
            bool isAdminOrModerator,
            int customerId, int numberOfItemsToFetch = 20, CancellationToken cancellationToken = default)
        {
            var result = isAdminOrModerator
                ? await _adminProfileTimelineService.GetProfileTimelinePostsAsync(timelineId, numberOfItemsToFetch, oldestPostId, customerId, cancellationToken).ConfigureAwait(false)
                : await _profileTimelineService.GetProfileTimelinePostsAsync(timelineId, numberOfItemsToFetch, oldestPostId, customerId, cancellationToken).ConfigureAwait(false);

            return result?.Data?.Posts?.Select(x => CreatePostModel(x));
        }

        public async Task<IEnumerable<TimelinePostModel>> RemoveUserProfilePostsAsync(IFeedPost postToRemove, IEnumerable<TimelinePostModel> allPosts, bool isAdminOrModerator, int? customerId, CancellationToken cancellationToken)
        {
            // Only ProfilePostDto and UserPagePostDto are archived on the server. Any other post
            // type skips archiving but is still removed from the local provider below. The admin
            // services receive customerId, and the regular ones receive null.
            if (postToRemove is ProfilePostDto)
            {
                if (isAdminOrModerator)
                    await _adminProfilePostsService.ArchivePostAsync(postToRemove.PostId, customerId,
                        cancellationToken).ConfigureAwait(false);
                else
                    await _profilePostsService.ArchivePostAsync(postToRemove.PostId, null, cancellationToken)
                        .ConfigureAwait(false);
            }
            else if (postToRemove is UserPagePostDto)
            {
                if (isAdminOrModerator)
                    await _adminPagePostsService.ArchivePostAsync(postToRemove.PostId, customerId, cancellationToken)
                        .ConfigureAwait(false);
                else
                    await _pagePostsService.ArchivePostAsync(postToRemove.PostId, null, cancellationToken)
                        .ConfigureAwait(false);
            }

            // postToRemove must not be null: the type tests above are false for null, but this
            // line reads its members.
            _timelineProvider.TryRemovePost(postToRemove.PostType, postToRemove.PostId);
            // A model is kept only while a provider post matches both its PostId and PostType, so
            // the same id under another type does not count as a match. If the provider's Posts is
            // null, the comparison null == true is false and the result is empty. A null allPosts
            // gives null.
            return allPosts?.Where(c => _timelineProvider.Posts?.Select(x => new { x.PostId, x.PostType })
                                            .Any(p => p.PostId == c.PostId && p.PostType == c.PostType) == true)
                .ToList();
        }

        /// <summary>
        /// Initialize loads the page and its first posts into the provider, and every PageInfo
        /// field below is read back from the provider afterwards. Calling these in the other order
        /// would read stale or empty state.
        /// </summary>
        public async Task<TimelineInfoAndPostsModel> InitializePageTimelineAsync(int timelineId, bool isAdminOrModerator, int customerId, CancellationToken cancellationToken)
        {
            await _pageProvider.Initialize(timelineId, isAdminOrModerator, customerId, cancellationToken)
                .ConfigureAwait(false);

            var model = new TimelineInfoAndPostsModel
            {
                PageInfo = new PageInfoModel
                {
                    Id = _pageProvider.PageId,
                    Name = _pageProvider.PageName,
                    ImageUrl = _pageProvider.ImageUrl,
                    HasImage = !string.IsNullOrWhiteSpace(_pageProvider.ImageUrl),
                    IsLikedPage = _pageProvider.IsLikedPage,
                    IsMyPage = _pageProvider.IsMyPage,
                    IsTrustPage = _pageProvider.IsCustomerPage,
                    IsDefaultPage = _pageProvider.IsDefaultPage,
                    Followers = _pageProvider.Followers,
                    Trusts = _pageProvider.PageId > 0
                        ? new ObservableRangeCollection<string>(_pageProvider.Trusts ?? new List<string>())
                        : null,
                    CreatedById = _pageProvider.CreatedById
                },
                TimelinePosts = _pageProvider.Posts?.Select(x => CreatePostModel(x))
            };
            return model;
        }

        /// <summary>
        /// The same tail-slice approach as the main timeline is used, but it is measured with the
        /// provider's Count. For example, a Count of 10 before loading and 18 after returns the
        /// posts at indexes 10 through 17. The result is null when nothing was added.
        /// </summary>
        public async Task<IEnumerable<TimelinePostModel>> GetPagePostsAsync(CancellationToken cancellationToken)
        {
            var itemCount = _pageProvider.Count;
            await _pageProvider.LoadMorePosts(cancellationToken).ConfigureAwait(false);
            return _pageProvider.Count > itemCount
                ? _pageProvider.Posts?.GetRange(itemCount, _pageProvider.Count - itemCount).Select(x => CreatePostModel(x))
                : null;
        }

        /// <summary>
        /// The post is archived as a page post whatever its type. Both the admin and the regular
        /// page posts services receive customerId.
        /// </summary>
        public async Task<IEnumerable<TimelinePostModel>> RemovePagePostsAsync(IFeedPost postToRemove, IEnumerable<TimelinePostModel> allPosts, bool isAdminOrModerator, int? customerId, CancellationToken cancellationToken)
        {
            if (isAdminOrModerator)
                await _adminPagePostsService.ArchivePostAsync(postToRemove.PostId, customerId, cancellationToken);
            else
                await _pagePostsService.ArchivePostAsync(postToRemove.PostId, customerId, cancellationToken);

            // The list is filtered the same way as for profiles: a model survives only if a
            // provider post still matches both its PostId and PostType, and a null provider list
            // gives an empty result.
            _pageProvider.TryRemovePost(postToRemove.PostType, postToRemove.PostId);
            return allPosts?.Where(c => _pageProvider.Posts?.Select(x => new { x.PostId, x.PostType })
                                            .Any(p => p.PostId == c.PostId && p.PostType == c.PostType) == true)
                .ToList();
        }

        /// <summary>
        /// The admin and regular branches map the same fields from different providers. Only the
        /// provider that was initialized here is read, so later paging and removal calls must use
        /// the same isAdminOrModerator value.
        /// </summary>
        public async Task<TimelineInfoAndPostsModel> InitializeGroupTimelineAsync(int timelineId, bool isAdminOrModerator, int customerId, CancellationToken cancellationToken)
        {
            if (isAdminOrModerator)
            {
                await _adminGroupProvider.Initialize(timelineId, cancellationToken).ConfigureAwait(false);
                return new TimelineInfoAndPostsModel
                {
                    GroupInfo = new GroupInfoModel
                    {
                        Id = _adminGroupProvider.GroupSummary?.Id ?? 0,
                        Name = _adminGroupProvider.GroupSummary?.Name,
                        ImageUrl = _adminGroupProvider.GroupSummary?.ImageUrl,
                        HasImage = !string.IsNullOrWhiteSpace(_adminGroupProvider.GroupSummary?.ImageUrl),
                        Admin = _adminGroupProvider.GroupSummary?.Admin ?? false,
                        Private = _adminGroupProvider.GroupSummary?.Private ?? false,
                        IsFirst = _adminGroupProvider.GroupSummary?.IsFirst ?? false,
                        IsMyGroup = _adminGroupProvider.GroupSummary?.IsMyGroup ?? false,
                        Members = _adminGroupProvider.GroupSummary?.Members ?? 0,
                        Status = _adminGroupProvider.GroupSummary?.Status ?? Common.Enums.GroupMembershipStatus.Member,
                        Trusts = _adminGroupProvider.GroupSummary?.Id > 0
                            ? new ObservableRangeCollection<string>(_adminGroupProvider?.GroupSummary?.CustomerNames ??
                                                                    new List<string>())
                            : null,
                        Description = _adminGroupProvider.GroupSummary?.Description,
                        HasDeprecatedImageSize = _adminGroupProvider.GroupSummary?.HasDeprecatedImageSize ?? false,
                        IsDescriptionVisible = _adminGroupProvider.GroupSummary?.IsDescriptionVisible ?? false,
                        CurrentMemberHasImage = _adminGroupProvider.CurrentMember?.HasImage ?? false,
                        CurrentMemberImageUrl = _adminGroupProvider.CurrentMember?.ImageUrl,
                        ViewerId = _adminGroupProvider.CurrentMember?.Id ?? -1,
                        ViewerName = _adminGroupProvider.CurrentMember?.Name
                    },
                    TimelinePosts = _adminGroupProvider.Posts.Select(x =>
                        CreatePostModel(x, null, _adminGroupProvider.GroupSummary?.Name))
                };
            }

            // This is the regular path, and it mirrors the admin mapping above field for field.
            await _groupProvider.Initialize(timelineId, cancellationToken).ConfigureAwait(false);

            return new TimelineInfoAndPostsModel
            {
                GroupInfo = new GroupInfoModel
                {
                    Id = _groupProvider.GroupSummary?.Id ?? 0,
                    Name = _groupProvider.GroupSummary?.Name,
                    ImageUrl = _groupProvider.GroupSummary?.ImageUrl,
                    HasImage = !string.IsNullOrWhiteSpace(_groupProvider.GroupSummary?.ImageUrl),
                    Admin = _groupProvider.GroupSummary?.Admin ?? false,
                    Private = _groupProvider.GroupSummary?.Private ?? false,
                    IsFirst = _groupProvider.GroupSummary?.IsFirst ?? false,
                    IsMyGroup = _groupProvider.GroupSummary?.IsMyGroup ?? false,
                    Members = _groupProvider.GroupSummary?.Members ?? 0,
                    Status = _groupProvider.GroupSummary?.Status ?? Common.Enums.GroupMembershipStatus.Member,
                    Trusts = _groupProvider.GroupSummary?.Id > 0
                        ? new ObservableRangeCollection<string>(_groupProvider.GroupSummary?.CustomerNames ??
                                                                new List<string>())
                        : null,
                    Description = _groupProvider.GroupSummary?.Description,
                    HasDeprecatedImageSize = _groupProvider.GroupSummary?.HasDeprecatedImageSize ?? false,
                    IsDescriptionVisible = _groupProvider.GroupSummary?.IsDescriptionVisible ?? false,
                    CurrentMemberHasImage = _groupProvider.CurrentMember?.HasImage ?? false,
                    CurrentMemberImageUrl = _groupProvider.CurrentMember?.ImageUrl,
                    ViewerId = _groupProvider.CurrentMember?.Id ?? -1,
                    ViewerName = _groupProvider.CurrentMember?.Name
                },
                TimelinePosts =
                    _groupProvider.Posts.Select(x => CreatePostModel(x, null, _groupProvider.GroupSummary?.Name))
            };
        }

        /// <summary>
        /// HasMorePosts is checked first, so an exhausted group returns null without a load call.
        /// Posts loaded here go through CreatePostModel without a group name, so GroupPostDto
        /// models from this path get a null Name and TimelineName before SetTimelineName runs.
        /// </summary>
        public async Task<IEnumerable<TimelinePostModel>> GetGroupPostsAsync(bool isAdminOrModerator, CancellationToken cancellationToken)
        {
            var groupPostProvider = isAdminOrModerator ? _adminGroupProvider : _groupProvider;

            if (!groupPostProvider.HasMorePosts)
                return null;

            // This uses the same before-and-after count slice as the other feeds, so only appended
            // posts are returned.
            var itemCount = groupPostProvider.Count;
            await groupPostProvider.LoadMorePosts(cancellationToken).ConfigureAwait(false);
            return groupPostProvider.Count > itemCount
                ? groupPostProvider.Posts?.GetRange(itemCount, groupPostProvider.Count - itemCount)
                    .Select(x => CreatePostModel(x))
                : null;
        }

        /// <summary>
        /// Both branches pass customerId to the archive call. The local list is then trimmed in the
        /// same group provider that the archive path belongs to.
        /// </summary>
        public async Task<IEnumerable<TimelinePostModel>> RemoveGroupPostsAsync(IFeedPost postToRemove,
            IEnumerable<TimelinePostModel> allPosts, bool isAdminOrModerator, int? customerId, CancellationToken cancellationToken)
        {

            if (isAdminOrModerator)
            {
                await _adminGroupPostProvider.ArchivePostAsync(postToRemove.PostId, customerId, cancellationToken);
                // The removal and the filter must use the same provider. Filtering against the
                // other provider would compare allPosts with a list that was never trimmed.
                _adminGroupProvider.TryRemovePost(postToRemove.PostType, postToRemove.PostId);
                return allPosts?.Where(c => _adminGroupProvider.Posts?.Select(x => new { x.PostId, x.PostType })
                                                .Any(p => p.PostId == c.PostId && p.PostType == c.PostType) == true)
                    .ToList();
            }

            await _groupPostProvider.ArchivePostAsync(postToRemove.PostId, customerId, cancellationToken);
            _groupProvider.TryRemovePost(postToRemove.PostType, postToRemove.PostId);
            return allPosts?.Where(c => _groupProvider.Posts?.Select(x => new { x.PostId, x.PostType })
                                            .Any(p => p.PostId == c.PostId && p.PostType == c.PostType) == true)
                .ToList();
        }

        /// <summary>
        /// UserProfile, and any other type without a case, reports false. For groups, the answer
        /// comes from whichever provider matches isAdminOrModerator.
        /// </summary>
        public bool CanFetchMore(TimelineType timelineType, bool isAdminOrModerator)
        {
            return timelineType switch
            {
                TimelineType.Main => _timelineProvider.HasMorePosts,
                TimelineType.Page => _pageProvider.HasMorePosts,
                TimelineType.Group => isAdminOrModerator ? _adminGroupProvider.HasMorePosts : _groupProvider.HasMorePosts,
                _ => false
            };
        }

        /// <summary>
        /// The base model is built from the post and the localization service. Only poll and group
        /// posts are changed afterwards. If a post matches both cases, the poll case wins because
        /// it is tested first.
        /// </summary>
        public TimelinePostModel CreatePostModel(IFeedPost post, string customer = null, string groupName = null)
        {
            var model = new TimelinePostModel(post, _localizationService);

            switch (post)
            {
                case IFeedPollPost:
                    // An explicit customer overrides the poll's own CustomerCode. Every call in
                    // this class omits customer, so the code is used whenever Poll is not null.
                    model.Author = customer ?? model.Poll?.CustomerCode;
                    break;
                case GroupPostDto:
                    // Name and TimelineName are both set to groupName before SetTimelineName runs,
                    // so a null groupName leaves both null at that point.
                    model.Name = model.TimelineName = groupName;
                    model.SetTimelineName();
                    break;
            }

            return model;
        }
    }
}
