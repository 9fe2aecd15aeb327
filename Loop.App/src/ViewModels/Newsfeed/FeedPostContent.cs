/*
 * Gives one point to read or write fields that each feed-post class holds separately: Inner first
 * unwraps a friends-suggested page post, then each member matches on the concrete type. Each
 * getter falls back to null, 0, false or an empty sequence for a type that lacks the field, so
 * callers need no type checks of their own. CountLike is the one member that writes, and it
 * changes the wrapped post, so the change is seen through the suggestion too.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.App.ViewModels.Newsfeed
{
    /// <summary>
    /// Reads what a timeline shows and acts on from any kind of feed post: a profile, group or page
    /// post, a poll, or a page post that friends liked or commented on (which wraps the page post).
    /// </summary>
    public static class FeedPostContent
    {
        public static string Body(IFeedPost post) => Inner(post) switch
        {
            ProfilePostDto profilePost => profilePost.Body,
            GroupPostDto groupPost => groupPost.Body,
            UserPagePostDto pagePost => pagePost.Body,
            IFeedPollPost pollPost => pollPost.Body,
            _ => null
        };

        /// <summary>
        /// Polls and unknown types count 0, as do suggestions whose wrapped post is null.
        /// </summary>
        public static int LikeCount(IFeedPost post) => Inner(post) switch
        {
            ProfilePostDto profilePost => profilePost.LikeCount,
            GroupPostDto groupPost => groupPost.LikeCount,
            UserPagePostDto pagePost => pagePost.LikeCount,
            _ => 0
        };

        public static int CommentCount(IFeedPost post) => Inner(post) switch
        {
            ProfilePostDto profilePost => profilePost.CommentCount,
            GroupPostDto groupPost => groupPost.CommentCount,
            UserPagePostDto pagePost => pagePost.CommentCount,
            _ => 0
        };

        /// <summary>
        /// Profile posts and polls always give false.
        /// </summary>
        public static bool CommentsDisabled(IFeedPost post) => Inner(post) switch
        {
            GroupPostDto groupPost => groupPost.CommentsDisabled,
            UserPagePostDto pagePost => pagePost.CommentsDisabled,
            _ => false
        };

        /// <summary>
        /// The link whose preview the post shows, when it shows one.
        /// </summary>
        public static string PreviewUrl(IFeedPost post) => Inner(post) switch
        {
            ProfilePostDto profilePost when profilePost.DisplayPreview => profilePost.PreviewUrl,
            GroupPostDto groupPost when groupPost.DisplayPreview => groupPost.PreviewUrl,
            UserPagePostDto pagePost when pagePost.DisplayPreview => pagePost.PreviewUrl,
            _ => null
        };

        public static IEnumerable<string> ImageUrls(IFeedPost post)
        {
            var attachments = Inner(post) switch
            {
                ProfilePostDto profilePost => profilePost.Attachments,
                GroupPostDto groupPost => groupPost.Attachments,
                UserPagePostDto pagePost => pagePost.Attachments,
                _ => null
            };
            // Keeps only image attachments that have a url; a post without attachments gives an
            // empty sequence, never null.
            return attachments?.Where(x => x.Type == AttachmentType.Image && !string.IsNullOrEmpty(x.Url)).Select(x => x.Url)
                   ?? Enumerable.Empty<string>();
        }

        public static bool IsAuthor(IFeedPost post) => Inner(post) switch
        {
            ProfilePostDto profilePost => profilePost.IsAuthor,
            GroupPostDto groupPost => groupPost.IsAuthor,
            UserPagePostDto pagePost => pagePost.IsAuthor,
            IFeedPollPost pollPost => pollPost.IsAuthor,
            _ => false
        };

        /// <summary>
        /// For a page post this means the viewer is its admin or the page is the viewer's own;
        /// group posts and polls give false.
        /// </summary>
        public static bool IsTimelineOwner(IFeedPost post) => Inner(post) switch
        {
            ProfilePostDto profilePost => profilePost.IsTimelineOwner,
            UserPagePostDto pagePost => pagePost.IsPageAdmin || pagePost.UserPage?.IsMyPage == true,
            _ => false
        };

        /// <summary>
        /// Page posts give null here; their page is read through Page.
        /// </summary>
        public static UserProfileSummary Author(IFeedPost post) => Inner(post) switch
        {
            ProfilePostDto profilePost => profilePost.Author,
            GroupPostDto groupPost => groupPost.Author,
            IFeedPollPost pollPost => pollPost.Author,
            _ => null
        };

        /// <summary>
        /// Only profile posts and polls have a timeline owner; every other post gives null.
        /// </summary>
        public static UserProfileSummary TimelineOwner(IFeedPost post) => Inner(post) switch
        {
            ProfilePostDto profilePost => profilePost.TimelineOwner,
            IFeedPollPost pollPost => pollPost.TimelineOwner,
            _ => null
        };

        /// <summary>
        /// The page a page post is on, or null for any other post.
        /// </summary>
        public static UserPageDetailsDto Page(IFeedPost post) => (Inner(post) as UserPagePostDto)?.UserPage;

        /// <summary>
        /// True for a page's post that the feed suggests because friends liked or commented on it.
        /// </summary>
        public static bool IsPageSuggestion(IFeedPost post) =>
            post is PageLikedByFriendsPostDto || post is FriendCommentedPagePostDto || post is FriendLikedPagePostDto;

        /// <summary>
        /// The id of the post itself: the wrapped page post's for a suggestion.
        /// </summary>
        public static int QuotedPostId(IFeedPost post) => Inner(post)?.PostId ?? 0;

        /// <summary>
        /// Anything that is not a group or page post, polls included, is treated as a profile post
        /// for comments.
        /// </summary>
        public static CommentsPostType CommentsPostType(IFeedPost post) => Inner(post) switch
        {
            GroupPostDto _ => Core.Social.Dto.CommentsPostType.Group,
            UserPagePostDto _ => Core.Social.Dto.CommentsPostType.Page,
            _ => Core.Social.Dto.CommentsPostType.Profile
        };

        /// <summary>
        /// Uses the same fallback as CommentsPostType: any other post is reported as a profile
        /// post.
        /// </summary>
        public static AbuseReportType ReportType(IFeedPost post) => Inner(post) switch
        {
            GroupPostDto _ => AbuseReportType.GroupPost,
            UserPagePostDto _ => AbuseReportType.PagePost,
            _ => AbuseReportType.ProfilePost
        };

        /// <summary>
        /// Counts the viewer's like (or its removal) on the post.
        /// </summary>
        public static void CountLike(IFeedPost post, bool liked)
        {
            // The count moves by one per call, e.g. 5 becomes 6 when liked and 4 when unliked;
            // polls and other types are left unchanged.
            var change = liked ? 1 : -1;
            switch (Inner(post))
            {
                case ProfilePostDto profilePost:
                    profilePost.IsLikedByViewer = liked;
                    profilePost.LikeCount += change;
                    break;
                case GroupPostDto groupPost:
                    groupPost.IsLikedByViewer = liked;
                    groupPost.LikeCount += change;
                    break;
                case UserPagePostDto pagePost:
                    pagePost.IsLikedByViewer = liked;
                    pagePost.LikeCount += change;
                    break;
            }
        }

        /// <summary>
        /// Unwraps one level: a suggestion gives its page post, which may be null, and every other
        /// post gives itself; all members above read fields from this result.
        /// </summary>
        private static IFeedPost Inner(IFeedPost post) => post switch
        {
            PageLikedByFriendsPostDto likedPage => likedPage.Post,
            FriendCommentedPagePostDto commentedPage => commentedPage.Post,
            FriendLikedPagePostDto likedPagePost => likedPagePost.Post,
            _ => post
        };
    }
}
