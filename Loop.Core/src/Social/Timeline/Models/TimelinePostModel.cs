/*
 * Turns any IFeedPost into the bindable state a timeline row shows. The constructor switches on
 * the post's runtime type to find the author, avatar, timeline name, like state, creation time and
 * the id that likes go to. Page-based feed entries all go through SetPagePost. Every type that
 * carries these values ends in SetPostDetails. The constructor writes backing fields directly, so
 * no change notifications fire while the model is built. After the switch it copies the timeline
 * name into Name and works out TimelineNameLabel.
 */
using System;
using Loop.Core.Abstractions;
using Loop.Core.Premium.Models;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Social.Timeline.Models
{
    /// <summary>
    /// A feed post as a timeline shows it. The post DTO stays in PostDto; the author, the timeline it
    /// was posted on and the like state are read from whichever kind of post it is.
    /// </summary>
    public class TimelinePostModel : ObservableObject
    {
        private readonly ILocalizationService _localizationService;
        private bool _isLikedByViewer;
        private string _author;
        private string _name;
        private string _timelineName;
        private string _timelineNameLabel;
        private LinkPreviewModel _linkPreview;
        private bool _isInModeratorMode;

        /// <summary>
        /// Cases are tried in order, and the first type the post matches wins.
        /// </summary>
        public TimelinePostModel(IFeedPost post, ILocalizationService localizationService)
        {
            _localizationService = localizationService;
            PostDto = post;
            FeedImageSelectInfo = new FeedImageSelectInfo { PostId = post.PostId };

            UserProfileSummary author = null;
            switch (post)
            {
                case ProfilePostDto profilePost:
                    author = profilePost.Author;
                    _timelineName = profilePost.TimelineOwner?.Name;
                    SetPostDetails(profilePost.PostId, profilePost.IsLikedByViewer, profilePost.Created, profilePost.RemovedDateTime);
                    break;
                case UserPagePostDto pagePost:
                    SetPagePost(pagePost);
                    break;
                case PageLikedByFriendsPostDto likedPage:
                    SetPagePost(likedPage.Post);
                    break;
                case FriendCommentedPagePostDto commentedPage:
                    SetPagePost(commentedPage.Post);
                    break;
                case FriendLikedPagePostDto likedPagePost:
                    SetPagePost(likedPagePost.Post);
                    break;
                case GroupPostDto groupPost:
                    author = groupPost.Author;
                    SetPostDetails(groupPost.PostId, groupPost.IsLikedByViewer, groupPost.Created, groupPost.RemovedDateTime);
                    break;
                // Poll posts are always built as not liked, and only they get a Poll, so Poll is
                // null for every other post.
                case IFeedPollPost pollPost:
                    author = pollPost.Author;
                    _timelineName = pollPost.TimelineOwner?.Name;
                    Poll = new TimelinePollModel(pollPost);
                    SetPostDetails(pollPost.PostId, false, pollPost.Created, pollPost.RemovedDateTime);
                    break;
                // For an unrecognised type, only QuotedPostId is set. Created stays
                // default(DateTime), IsRemoved stays false and there is no author.
                default:
                    QuotedPostId = post.PostId;
                    break;
            }

            // Page cases leave the local author null, so this block does not overwrite the page
            // name and image that SetPagePost already wrote.
            if (author != null)
            {
                _author = author.Name;
                Avatar = author.ImageUrl;
            }

            // This must run after the switch, because SetPagePost and the profile and poll cases
            // fill _timelineName. Group posts leave it null, so their label falls back to the
            // newsfeed text.
            _name = _timelineName;
            SetTimelineName();
        }

        public IFeedPost PostDto { get; }

        public int PostId => PostDto.PostId;

        public int PostType => PostDto.PostType;

        /// <summary>
        /// The id that likes go to: the page post that a page feed entry shows, else the post itself.
        /// </summary>
        public int QuotedPostId { get; private set; }

        public DateTime Created { get; private set; }

        public bool IsRemoved { get; private set; }

        public string Avatar { get; private set; }

        public bool HasAvatar => !string.IsNullOrWhiteSpace(Avatar);

        public TimelinePollModel Poll { get; }

        /// <summary>
        /// False when there is no poll. Setting the value only raises a change, and writes to the
        /// poll, when the poll exists and the value really differs.
        /// </summary>
        public bool IsPollVoted
        {
            get => Poll?.IsVoted ?? false;
            set
            {
                if (Poll == null || Poll.IsVoted == value)
                    return;
                Poll.IsVoted = value;
                RaisePropertyChanged();
            }
        }

        public FeedImageSelectInfo FeedImageSelectInfo { get; }

        /// <summary>
        /// Toggled by the timeline before the like or unlike is sent.
        /// </summary>
        public bool IsLikedByViewer
        {
            get => _isLikedByViewer;
            set => SetProperty(ref _isLikedByViewer, value);
        }

        public string Author
        {
            get => _author;
            set => SetProperty(ref _author, value);
        }

        /// <summary>
        /// The name of the page, group or profile timeline the post belongs to.
        /// </summary>
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string TimelineName
        {
            get => _timelineName;
            set => SetProperty(ref _timelineName, value);
        }

        /// <summary>
        /// What the post shows after "posted on": the timeline's name, or the newsfeed when it has
        /// none. SetTimelineName sets it.
        /// </summary>
        public string TimelineNameLabel
        {
            get => _timelineNameLabel;
            private set => SetProperty(ref _timelineNameLabel, value);
        }

        public LinkPreviewModel LinkPreview
        {
            get => _linkPreview;
            set => SetProperty(ref _linkPreview, value);
        }

        public bool IsInModeratorMode
        {
            get => _isInModeratorMode;
            set => SetProperty(ref _isInModeratorMode, value);
        }

        /// <summary>
        /// TimelineName's setter does not refresh the label, so callers must call this after
        /// changing it. For example, a TimelineName of " " counts as blank and gives the translated
        /// "Newsfeed". With no localization service, the label becomes null.
        /// </summary>
        public void SetTimelineName()
        {
            TimelineNameLabel = string.IsNullOrWhiteSpace(TimelineName)
                ? _localizationService?.Translate("Newsfeed")
                : TimelineName;
        }

        /// <summary>
        /// A page feed entry whose inner post is null falls back to its own id for likes, and its
        /// author, avatar and timeline name stay null.
        /// </summary>
        private void SetPagePost(UserPagePostDto pagePost)
        {
            if (pagePost == null)
            {
                QuotedPostId = PostDto.PostId;
                return;
            }

            // The page's name serves as the timeline name and as the author, and its image is the
            // avatar.
            _timelineName = pagePost.UserPage?.PageName;
            Avatar = pagePost.UserPage?.ImageUrl;
            _author = pagePost.UserPage?.PageName;
            SetPostDetails(pagePost.PostId, pagePost.IsLikedByViewer, pagePost.Created, pagePost.RemovedDateTime);
        }

        /// <summary>
        /// Any removal time, whatever its value, marks the post as removed.
        /// </summary>
        private void SetPostDetails(int quotedPostId, bool isLikedByViewer, DateTime created, DateTime? removedDateTime)
        {
            QuotedPostId = quotedPostId;
            _isLikedByViewer = isLikedByViewer;
            Created = created;
            IsRemoved = removedDateTime.HasValue;
        }
    }
}
