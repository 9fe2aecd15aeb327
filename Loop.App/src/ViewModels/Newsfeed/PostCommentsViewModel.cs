/*
 * Shows one post and its comments. On a new arrival the post type is taken from an explicit
 * parameter, or else from a notification's type, and it picks one of three post providers. That
 * provider is initialized for PostId and then holds the post and the comments loaded so far, which
 * ShowComments copies into Comments. Sending, removing and liking go through the providers or post
 * services. Afterwards the page reloads or re-reads the provider and pushes a fresh post model to
 * the timeline updater it was given. Popups return here by back navigation, and HandleReturnAsync
 * acts on what they send, using the comment kept in _selectedComment since its options were
 * opened.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.App.Models.Timeline;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.App.ViewModels.Newsfeed.Abstractions;
using Loop.App.ViewModels.Newsfeed.Popups;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;
using Loop.Core.Social.Notifications;
using Loop.Core.Social.Pages.PageTimeline;
using Loop.Core.Social.Posts;
using Loop.Core.Social.Posts.Groups;
using Loop.Core.Social.Posts.Pages;
using Loop.Core.Social.Posts.Profiles;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Newsfeed
{
    /// <summary>
    /// One post with its comments (a profile, group or page post, by CommentsPostType): liking the
    /// post and its comments, writing a comment (with a picture), loading older comments, and a
    /// comment's options (remove, report, copy). The timeline the post came from is updated with
    /// the new counts.
    /// </summary>
    public class PostCommentsViewModel : BaseViewModel, IPostCommentsViewModel
    {
        private readonly IProfilePostProvider _profilePostProvider;
        private readonly IGroupPostProvider _groupPostProvider;
        private readonly IPagePostProvider _pagePostProvider;
        private readonly IProfilePostsService _profilePostsService;
        private readonly IGroupPostCommentLikesService _groupPostCommentLikesService;
        private readonly IPagePostCommentLikesService _pagePostCommentLikesService;
        private readonly IPagePostsService _pagePostsService;
        private readonly IBaseTimelineService _baseTimelineService;
        private readonly ICustomerService _customerService;
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IBrowserService _browserService;
        private readonly ICameraService _cameraService;
        private readonly IImageModelTransformService _imageModelTransformService;

        /// <summary>
        /// Set on each new arrival; almost every method switches on it to choose a provider or
        /// service.
        /// </summary>
        private CommentsPostType _postType;
        /// <summary>
        /// The customer id from the parameters, else the selected customer's id, else 0.
        /// </summary>
        private int _customerId;
        private bool _isModeratorMode;
        /// <summary>
        /// May be null when the caller passed no updater; UpdateTimelinePost checks for this.
        /// </summary>
        private ITimelinePostUpdater _timelinePostUpdater;
        /// <summary>
        /// Set when a comment's options open and read on the later return, to report or remove that
        /// comment.
        /// </summary>
        private TimelineCommentModel _selectedComment;
        private TimelinePostModel _post;
        private string _commentText;
        private bool _hasMoreComments;
        /// <summary>
        /// Starts true and keeps its last value when a load finds no post.
        /// </summary>
        private bool _canComment = true;
        private MediaAsset _commentImage;
        private IAsyncCommand _sendCommentCommand;
        private IAsyncCommand _addImageCommand;
        private IAsyncCommand _loadMoreCommentsCommand;
        private IAsyncCommand<IFeedPost> _likePostCommand;
        private IAsyncCommand<IFeedPost> _showPostLikesCommand;
        private IAsyncCommand<IFeedPost> _showAuthorProfileCommand;
        private IAsyncCommand<FeedImageSelectInfo> _showImagesCommand;
        private IAsyncCommand<FeedImageSelectInfo> _commentImageSelectedCommand;
        private IAsyncCommand<TimelineCommentModel> _likeCommentCommand;
        private IAsyncCommand<TimelineCommentModel> _showCommentOptionsCommand;
        private IAsyncCommand<TimelineCommentModel> _showProfileCommand;
        private IAsyncCommand<TimelineCommentModel> _showCommentLikesCommand;
        private IAsyncCommand<string> _hyperlinkPressedCommand;

        public PostCommentsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IProfilePostProvider profilePostProvider,
            IGroupPostProvider groupPostProvider,
            IPagePostProvider pagePostProvider,
            IProfilePostsService profilePostsService,
            IGroupPostCommentLikesService groupPostCommentLikesService,
            IPagePostCommentLikesService pagePostCommentLikesService,
            IPagePostsService pagePostsService,
            IBaseTimelineService baseTimelineService,
            ICustomerService customerService,
            IPopupNavigationService popupNavigationService,
            IBrowserService browserService,
            ICameraService cameraService,
            IImageModelTransformService imageModelTransformService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _profilePostProvider = profilePostProvider;
            _groupPostProvider = groupPostProvider;
            _pagePostProvider = pagePostProvider;
            _profilePostsService = profilePostsService;
            _groupPostCommentLikesService = groupPostCommentLikesService;
            _pagePostCommentLikesService = pagePostCommentLikesService;
            _pagePostsService = pagePostsService;
            _baseTimelineService = baseTimelineService;
            _customerService = customerService;
            _popupNavigationService = popupNavigationService;
            _browserService = browserService;
            _cameraService = cameraService;
            _imageModelTransformService = imageModelTransformService;
            // Each GetCancellationToken call below uses one of these names.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadAsync), nameof(SendCommentAsync), nameof(LoadMoreCommentsAsync),
                nameof(LikeCommentAsync), nameof(RemoveCommentAsync));
        }

        public int PostId { get; set; }

        /// <summary>
        /// Set by the page, to show the comment field and the comments as they change.
        /// </summary>
        public IPostCommentsScrollActions ScrollActions { get; set; }

        public TimelinePostModel Post
        {
            get => _post;
            set => SetProperty(ref _post, value);
        }

        public ObservableRangeCollection<TimelineCommentModel> Comments { get; } = new ObservableRangeCollection<TimelineCommentModel>();

        public string CommentText
        {
            get => _commentText;
            set => SetProperty(ref _commentText, value);
        }

        public MediaAsset CommentImage
        {
            get => _commentImage;
            set => SetProperty(ref _commentImage, value);
        }

        public bool HasMoreComments
        {
            get => _hasMoreComments;
            set => SetProperty(ref _hasMoreComments, value);
        }

        /// <summary>
        /// False where the post's comments are turned off.
        /// </summary>
        public bool CanComment
        {
            get => _canComment;
            set => SetProperty(ref _canComment, value);
        }

        /// <summary>
        /// Sends the comment written, which needs text or a picture.
        /// </summary>
        public IAsyncCommand SendCommentCommand => _sendCommentCommand ??= new AsyncCommand(SendCommentAsync,
                () => !IsBusy && CanComment && (!string.IsNullOrWhiteSpace(CommentText) || CommentImage != null))
            .ObservesProperty(() => IsBusy).ObservesProperty(() => CommentText).ObservesProperty(() => CommentImage).ObservesProperty(() => CanComment);

        /// <summary>
        /// Asks for at most one photo. The picked photo, or a request to use the camera, comes back
        /// through HandleReturnAsync.
        /// </summary>
        public IAsyncCommand AddImageCommand => _addImageCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.MediaOptionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, LocalizationService.Translate("AddPhoto") },
                { NavigationParameterKeys.MaximumCountOfPhotos, 1 }
            }), () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// IsBusy is also set by loading, sending and removing, so no page of comments is requested
        /// while any of these runs.
        /// </summary>
        public IAsyncCommand LoadMoreCommentsCommand => _loadMoreCommentsCommand ??= new AsyncCommand(LoadMoreCommentsAsync, () => !IsBusy)
            .ObservesProperty(() => IsBusy);

        public IAsyncCommand<IFeedPost> LikePostCommand => _likePostCommand ??= new AsyncCommand<IFeedPost>(LikePostAsync);

        /// <summary>
        /// The cast keeps the numeric value of _postType, so the likes page reads it as the
        /// LikesPostType member with that value.
        /// </summary>
        public IAsyncCommand<IFeedPost> ShowPostLikesCommand => _showPostLikesCommand ??= new AsyncCommand<IFeedPost>(post =>
            NavigateAsync(NavigationRoutes.PostLikes, new NavigationParameters
            {
                { NavigationParameterKeys.PostId, FeedPostContent.QuotedPostId(post) },
                { NavigationParameterKeys.LikesPostType, (LikesPostType)_postType }
            }));

        /// <summary>
        /// A post without an author gives a null id, and ShowProfileAsync then does nothing.
        /// </summary>
        public IAsyncCommand<IFeedPost> ShowAuthorProfileCommand => _showAuthorProfileCommand ??= new AsyncCommand<IFeedPost>(post =>
            ShowProfileAsync(FeedPostContent.Author(post)?.Id));

        /// <summary>
        /// The pictures come from the post's DTO; a missing selection opens at the first picture.
        /// </summary>
        public IAsyncCommand<FeedImageSelectInfo> ShowImagesCommand => _showImagesCommand ??= new AsyncCommand<FeedImageSelectInfo>(info =>
            ShowImagesAsync(FeedPostContent.ImageUrls(Post?.PostDto), info?.Position ?? 0));

        /// <summary>
        /// Shows a comment's pictures.
        /// </summary>
        public IAsyncCommand<FeedImageSelectInfo> CommentImageSelectedCommand => _commentImageSelectedCommand ??= new AsyncCommand<FeedImageSelectInfo>(info =>
            ShowImagesAsync(Comments.FirstOrDefault(x => x.CommentId == info?.PostId)?.Images.Select(x => x.Path) ?? Enumerable.Empty<string>(), info?.Position ?? 0));

        public IAsyncCommand<TimelineCommentModel> LikeCommentCommand => _likeCommentCommand ??= new AsyncCommand<TimelineCommentModel>(LikeCommentAsync);

        public IAsyncCommand<TimelineCommentModel> ShowCommentOptionsCommand => _showCommentOptionsCommand ??= new AsyncCommand<TimelineCommentModel>(ShowCommentOptionsAsync);

        /// <summary>
        /// A null comment or author gives a null id, so nothing opens.
        /// </summary>
        public IAsyncCommand<TimelineCommentModel> ShowProfileCommand => _showProfileCommand ??= new AsyncCommand<TimelineCommentModel>(comment =>
            ShowProfileAsync(comment?.Comment.Author?.Id));

        /// <summary>
        /// Who liked a comment; the API lists them for page comments.
        /// </summary>
        public IAsyncCommand<TimelineCommentModel> ShowCommentLikesCommand => _showCommentLikesCommand ??= new AsyncCommand<TimelineCommentModel>(comment =>
            _postType != CommentsPostType.Page ? Task.CompletedTask : NavigateAsync(NavigationRoutes.PostLikes, new NavigationParameters
            {
                { NavigationParameterKeys.PostId, comment.CommentId },
                { NavigationParameterKeys.LikesPostType, LikesPostType.PagePostComment }
            }));

        public IAsyncCommand<string> HyperlinkPressedCommand => _hyperlinkPressedCommand ??= new AsyncCommand<string>(url => _browserService.OpenAsync(url));

        /// <summary>
        /// Returns from popups come back as back navigation and go only to HandleReturnAsync, so
        /// they neither reload the post nor reset the parameters read below.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await HandleReturnAsync(parameters);
                return;
            }

            PostId = parameters.GetValue<int>(NavigationParameterKeys.PostId);
            _isModeratorMode = parameters.GetValue<bool>(NavigationParameterKeys.IsModeratorMode);
            _timelinePostUpdater = parameters.GetValue<ITimelinePostUpdater>(NavigationParameterKeys.TimelinePostUpdater);
            // An explicit type wins. Otherwise the notification decides, and with no notification
            // PostTypeOf gives Profile. For example, a LikeGroupTimelineComment notification gives
            // Group.
            _postType = parameters.TryGetValue(NavigationParameterKeys.CommentsPostType, out CommentsPostType postType)
                ? postType
                : PostTypeOf(parameters.GetValue<NotificationModel>(NavigationParameterKeys.Notification));
            // If no customer id is passed, the selected customer is fetched; if there is none, the
            // id is 0.
            _customerId = parameters.GetValue<int?>(NavigationParameterKeys.CustomerId)
                          ?? (await _customerService.GetSelectedCustomerAsync())?.Id ?? 0;

            await LoadAsync();

            // The field is focused only after the load has finished.
            if (parameters.GetValue<bool>(NavigationParameterKeys.CommentsFocusTextField))
            {
                ScrollActions?.FocusAddCommentField();
            }
        }

        /// <summary>
        /// A notification about the post shown brings its new comments.
        /// </summary>
        public async Task HandleNotification(NotificationModel notification)
        {
            // A notification with no post id or another post's id is ignored. A match reloads the
            // post and all its comments.
            if (notification?.PostId == PostId)
            {
                await LoadAsync();
            }
        }

        protected override Task RefreshAsync() => LoadAsync();

        /// <summary>
        /// Only the five group notification types listed map to Group; every other type, and a null
        /// notification, maps to Profile.
        /// </summary>
        private static CommentsPostType PostTypeOf(NotificationModel notification) => notification?.Type switch
        {
            NotificationType.PostGroupTimeline => CommentsPostType.Group,
            NotificationType.CommentGroupTimeline => CommentsPostType.Group,
            NotificationType.CommentGroupTimelineAfterYou => CommentsPostType.Group,
            NotificationType.LikeGroupTimelinePost => CommentsPostType.Group,
            NotificationType.LikeGroupTimelineComment => CommentsPostType.Group,
            _ => CommentsPostType.Profile
        };

        /// <summary>
        /// Profile is the fallback for any type that is not Group or Page.
        /// </summary>
        private IPostProvider Provider => _postType switch
        {
            CommentsPostType.Group => _groupPostProvider,
            CommentsPostType.Page => _pagePostProvider,
            _ => _profilePostProvider
        };

        /// <summary>
        /// Read anew from the chosen provider on each access; it is null while that provider has no
        /// post.
        /// </summary>
        private IFeedPost ProviderPost => _postType switch
        {
            CommentsPostType.Group => _groupPostProvider.Post,
            CommentsPostType.Page => _pagePostProvider.Post,
            _ => _profilePostProvider.Post
        };

        /// <summary>
        /// The loaded comments, oldest first.
        /// </summary>
        private IEnumerable<IPostCommentDto> ProviderComments => Enumerable.Range(0, Provider.CountOfComments).Select<int, IPostCommentDto>(i => _postType switch
        {
            CommentsPostType.Group => _groupPostProvider[i],
            CommentsPostType.Page => _pagePostProvider[i],
            _ => _profilePostProvider[i]
        });

        private async Task LoadAsync()
        {
            // The providers take different arguments. Page gets the customer id and the moderator
            // flag. Profile gets the customer id only in moderator mode. Group gets neither.
            IsBusy = true;
            var token = GetCancellationToken(nameof(LoadAsync));
            switch (_postType)
            {
                case CommentsPostType.Group:
                    await _groupPostProvider.Initialize(PostId, token);
                    break;
                case CommentsPostType.Page:
                    await _pagePostProvider.Initialize(PostId, _customerId, _isModeratorMode, token);
                    break;
                default:
                    await _profilePostProvider.Initialize(PostId, _isModeratorMode ? _customerId : (int?)null, token);
                    break;
            }

            // With no post, Post and CanComment keep their previous values, but the comments are
            // still rebuilt from the provider.
            if (ProviderPost != null)
            {
                Post = _baseTimelineService.CreatePostModel(ProviderPost);
                CanComment = !FeedPostContent.CommentsDisabled(ProviderPost);
            }

            ShowComments();
            IsBusy = false;
        }

        /// <summary>
        /// Rebuilds every comment model from the provider's DTOs, so a comment's like state shown
        /// afterwards is what its DTO holds.
        /// </summary>
        private void ShowComments()
        {
            Comments.ReplaceRange(ProviderComments.Select(x => new TimelineCommentModel(x)));
            HasMoreComments = Provider.HasMoreComments;
        }

        private async Task LoadMoreCommentsAsync()
        {
            // Nothing is requested when the provider has no further comments or has loaded none
            // yet; it continues from the comments it already holds.
            if (!HasMoreComments || Provider.CountOfComments == 0)
            {
                return;
            }

            IsBusy = true;
            var token = GetCancellationToken(nameof(LoadMoreCommentsAsync));
            switch (_postType)
            {
                case CommentsPostType.Group:
                    await _groupPostProvider.LoadMoreComments(_customerId, _isModeratorMode, token);
                    break;
                case CommentsPostType.Page:
                    await _pagePostProvider.LoadMoreComments(_customerId, _isModeratorMode, token);
                    break;
                default:
                    await _profilePostProvider.LoadMoreComments(token);
                    break;
            }

            ShowComments();
            IsBusy = false;
        }

        private async Task SendCommentAsync()
        {
            // When offline, a popup is shown and nothing is sent; the text and picture stay in the
            // form.
            if (!IsInternetConnected)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PostCommentNoInternetPopup);
                return;
            }

            IsBusy = true;
            var images = new List<PostImage>();
            if (CommentImage != null)
            {
                // CommentImage holds a single asset, so a comment carries at most one picture.
                images.Add(await _imageModelTransformService.GeneratePostImage(CommentImage));
            }

            // The text is trimmed, and null becomes empty, so a picture-only comment is sent with
            // empty text.
            var text = CommentText?.Trim() ?? string.Empty;
            var token = GetCancellationToken(nameof(SendCommentAsync));
            var result = _postType switch
            {
                CommentsPostType.Group => await _groupPostProvider.PostComment(text, _customerId, _isModeratorMode, images, token),
                CommentsPostType.Page => await _pagePostProvider.PostComment(text, images, token),
                _ => await _profilePostProvider.PostComment(text, images, token)
            };
            // IsBusy is cleared before the result is checked, so after a failure the form is
            // usable again with the text still in it.
            IsBusy = false;

            if (!result.IsSuccess)
            {
                await ShowErrorsAsync(result);
                return;
            }

            CommentText = string.Empty;
            CommentImage = null;
            if (_postType != CommentsPostType.Profile)
            {
                // The group and page providers don't keep the comment sent, so the post is loaded
                // again with it.
                await LoadAsync();
            }
            else
            {
                // The profile provider already holds the new comment, so the list is rebuilt and
                // the post model is rebuilt from the provider's post to pick up the new count.
                ShowComments();
                Post = _baseTimelineService.CreatePostModel(ProviderPost);
            }

            UpdateTimelinePost();
            // Runs after the list is rebuilt, so the new comment is the one scrolled to.
            ScrollActions?.ScrollToBottom();
        }

        private async Task LikePostAsync(IFeedPost post)
        {
            if (Post == null)
            {
                return;
            }

            // The like is flipped on the model and counted on the passed post before the request.
            // Post is then rebuilt from that post, so the shown count follows it.
            Post.IsLikedByViewer = !Post.IsLikedByViewer;
            FeedPostContent.CountLike(post, Post.IsLikedByViewer);
            await _baseTimelineService.LikeOrUnlikePostAsync(Post);
            Post = _baseTimelineService.CreatePostModel(post);
            UpdateTimelinePost();
        }

        private async Task LikeCommentAsync(TimelineCommentModel comment)
        {
            // Toggled before the request so the change shows at once. On failure it is toggled
            // back. For example, an unliked comment becomes liked, LikeComment is called, and a
            // failed result makes it unliked again.
            comment.ToggleLike();
            var liked = comment.IsLikedByViewer;
            var token = GetCancellationToken(nameof(LikeCommentAsync));
            // The service is chosen by the DTO's runtime type, not by _postType; any DTO that is
            // neither a group nor a page comment goes to the profile service.
            var result = comment.Comment switch
            {
                GroupPostCommentDto groupComment => liked
                    ? await _groupPostCommentLikesService.LikeComment(groupComment, token)
                    : await _groupPostCommentLikesService.UnLikeComment(groupComment, token),
                UserPagePostCommentDto pageComment => liked
                    ? await _pagePostCommentLikesService.LikeCommentAsync(pageComment, token)
                    : await _pagePostCommentLikesService.UnLikeCommentAsync(pageComment, token),
                _ => liked
                    ? await _profilePostsService.LikePostComment(comment.CommentId, token)
                    : await _profilePostsService.UnlikePostComment(comment.CommentId, token)
            };

            if (!result.IsSuccess)
            {
                comment.ToggleLike();
            }
        }

        private async Task ShowCommentOptionsAsync(TimelineCommentModel comment)
        {
            _selectedComment = comment;
            await _popupNavigationService.NavigateAsync(NavigationRoutes.PostCommentOptionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.CanRemoveComment, comment.IsAuthor || FeedPostContent.IsAuthor(ProviderPost) || FeedPostContent.IsTimelineOwner(ProviderPost) || _isModeratorMode },
                { NavigationParameterKeys.CanReportComment, !comment.IsAuthor },
                { NavigationParameterKeys.TextToCopy, comment.Body }
            });
        }

        /// <summary>
        /// Each key is checked on its own, so a single return can pick an option, confirm a removal
        /// and set a picture all at once. Choosing removal only opens the confirmation popup; its
        /// Confirmed answer arrives on a later return and removes _selectedComment.
        /// </summary>
        private async Task HandleReturnAsync(INavigationParameters parameters)
        {
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedPostCommentOption, out PostOptions option))
            {
                if (option == PostOptions.RemovePost)
                {
                    await _popupNavigationService.NavigateAsync(NavigationRoutes.RemovePostCommentConfirmPopup);
                }
                else if (option == PostOptions.ReportPost)
                {
                    await NavigateAsync(NavigationRoutes.ReportUser, new NavigationParameters
                    {
                        { NavigationParameterKeys.ReportTypeKey, _selectedComment.Comment.AbuseReportType },
                        { NavigationParameterKeys.ReportId, _selectedComment.CommentId }
                    });
                }
            }

            if (parameters.TryGetValue(NavigationParameterKeys.Confirmed, out bool confirmed) && confirmed)
            {
                await RemoveCommentAsync(_selectedComment);
            }

            // Only the first picked photo is kept.
            if (parameters.TryGetValue(NavigationParameterKeys.PhotosGallery, out List<MediaAsset> images) && images?.Any() == true)
            {
                CommentImage = images.First();
            }

            // The popup only asks for the camera; the photo is taken here. A failed capture leaves
            // CommentImage as it was.
            if (parameters.TryGetValue(NavigationParameterKeys.CapturePhoto, out bool capture) && capture)
            {
                var photo = await _cameraService.CapturePhotoAsync();
                if (photo.IsSuccess)
                {
                    CommentImage = photo.MediaAsset;
                }
            }
        }

        private async Task RemoveCommentAsync(TimelineCommentModel comment)
        {
            if (comment == null)
            {
                return;
            }

            IsBusy = true;
            // A customer id is passed only in moderator mode, the same rule the profile provider's
            // initialization uses.
            var customerId = _isModeratorMode ? _customerId : (int?)null;
            var token = GetCancellationToken(nameof(RemoveCommentAsync));
            var result = _postType switch
            {
                CommentsPostType.Group => await _groupPostProvider.ArchivePostCommentAsync(comment.CommentId, customerId, token),
                CommentsPostType.Page => await _pagePostsService.ArchivePostCommentAsync(comment.CommentId, customerId, token),
                _ => await _profilePostsService.ArchivePostCommentAsync(comment.CommentId, customerId, token)
            };
            IsBusy = false;

            if (!result.IsSuccess)
            {
                await ShowErrorsAsync(result);
                return;
            }

            // After a removal the post is reloaded, so the comment list and counts come from the
            // provider, and then the timeline gets the updated post.
            await LoadAsync();
            UpdateTimelinePost();
        }

        private void UpdateTimelinePost()
        {
            if (Post != null)
            {
                // The timeline receives a new model built from the post's DTO, not the Post
                // instance shown here.
                _timelinePostUpdater?.UpdatePost(_baseTimelineService.CreatePostModel(Post.PostDto));
            }
        }

        private Task ShowProfileAsync(int? profileId) => profileId == null
            ? Task.CompletedTask
            : NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters { { NavigationParameterKeys.ProfileId, profileId.Value } });

        /// <summary>
        /// The URLs are listed once, so the sequence is enumerated only once. An empty list, such
        /// as a comment with no pictures, opens nothing.
        /// </summary>
        private Task ShowImagesAsync(IEnumerable<string> images, int position)
        {
            var urls = images.ToList();
            return !urls.Any() ? Task.CompletedTask : NavigateAsync(NavigationRoutes.ImagesViewer, new NavigationParameters
            {
                { NavigationParameterKeys.ImagesCollection, (IEnumerable<string>)urls },
                { NavigationParameterKeys.ImagePosition, position }
            });
        }

        /// <summary>
        /// Hands the result's error messages to the error popup.
        /// </summary>
        private Task ShowErrorsAsync(CommandResult result) =>
            _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Messages, result.Errors }
            });
    }
}
