/*
 * Drives a timeline of posts for subclasses, which set TimelineType, TimelineId and the admin
 * flags before loading. InitializeTimelineAsync fills TimelinePosts from IBaseTimelineService, and
 * GetItemsAsync appends pages while the service says more can be fetched; RemainingItemsThreshold
 * follows that answer. Post options work in two steps: ShowPostOptionsAsync records SelectedPost,
 * and HandlePostOptionsResultAsync later acts on it with what the options and confirmation popups
 * return. Cancellation tokens are named after the methods that use them, and PostCreatedEvent
 * stays subscribed until Destroy.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Services;
using Loop.App.Utilities;
using Loop.App.ViewModels.Newsfeed.Abstractions;
using Loop.App.ViewModels.Newsfeed.Popups;
using Loop.Core.Abstractions;
using Loop.Core.Application.Abstractions;
using Loop.Core.Events;
using Loop.Core.Social.Dto;
using Loop.Core.Social.MainMenu;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Events;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;
using Xamarin.Essentials;

namespace Loop.App.ViewModels.Newsfeed
{
    /// <summary>
    /// A timeline of posts (the newsfeed, a page's, a group's or a profile's, by TimelineType):
    /// loading and paging through IBaseTimelineService, liking, opening comments, likes, images,
    /// links and profiles, the post options (remove, report, ignore a page, copy) and creating a
    /// post. A post created anywhere (PostCreatedEvent) is put on top of the newsfeed.
    /// </summary>
    public abstract class BaseTimelineViewModel : BaseCollectionViewModel, IBaseTimelineViewModel, ITimelinePostUpdater
    {
        /// <summary>
        /// Static so the static SetLinkPreviewForPost can reach it; each timeline built overwrites
        /// it with the service it was given.
        /// </summary>
        private static ILinkPreviewService _linkPreviewService;
        /// <summary>
        /// Kept so Destroy unsubscribes from the same event instance the constructor subscribed to.
        /// </summary>
        private readonly PostCreatedEvent _postCreatedEvent;

        private int _timelineId;
        private bool _isScrolling;
        private bool _isAdminOrModerator;
        private bool _isModeratorMode;
        private UserProfileSummary _userProfile = new UserProfileSummary();
        private ObservableRangeCollection<TimelinePostModel> _timelinePosts = new ObservableRangeCollection<TimelinePostModel>();
        private IAsyncCommand _newPostCommand;
        private IAsyncCommand _openGalleryCommand;
        private IAsyncCommand<IFeedPost> _likePostCommand;
        private IAsyncCommand<IFeedPost> _commentCommand;
        private IAsyncCommand<IFeedPost> _showPostCommentsCommand;
        private IAsyncCommand<IFeedPost> _readMoreCommand;
        private IAsyncCommand<IFeedPost> _showPostLikesCommand;
        private IAsyncCommand<IFeedPost> _showPostOptionsCommand;
        private IAsyncCommand<IFeedPost> _showAuthorProfileCommand;
        private IAsyncCommand<IFeedPost> _showTimelineOwnerProfileCommand;
        private IAsyncCommand<FeedImageSelectInfo> _showImagesCommand;
        private IAsyncCommand<string> _hyperlinkPressedCommand;

        protected BaseTimelineViewModel(
            INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IDebounceDispatcher debounceDispatcher,
            IBaseTimelineService baseTimelineService,
            IPermissionService permissionService,
            IAdminInfoProvider adminInfoProvider,
            IPopupNavigationService popupNavigationService,
            IBrowserService browserService,
            IImageControlService imageControlService,
            IDeviceService deviceService,
            ILinkPreviewService linkPreviewService,
            IEventAggregator eventAggregator)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            DebounceDispatcher = debounceDispatcher;
            BaseTimelineService = baseTimelineService;
            PermissionService = permissionService;
            AdminInfoProvider = adminInfoProvider;
            PopupNavigationService = popupNavigationService;
            BrowserService = browserService;
            DeviceService = deviceService;
            _linkPreviewService = linkPreviewService;

            // Registers one token per name; the GetCancellationToken calls below ask for tokens by
            // the same nameof values, so renaming a method keeps both sides matched.
            CancellationTokenManager.AddCancellationTokens(nameof(InitializeTimelineAsync), nameof(RemovePostAsync), nameof(LikePostAsync));
            _postCreatedEvent = eventAggregator.GetEvent<PostCreatedEvent>();
            // Every timeline subscribes, but OnPostCreated acts only when the type is Main.
            _postCreatedEvent.Subscribe(OnPostCreated);
        }

        protected IDebounceDispatcher DebounceDispatcher { get; }

        protected IBaseTimelineService BaseTimelineService { get; }

        protected IPermissionService PermissionService { get; }

        protected IAdminInfoProvider AdminInfoProvider { get; }

        protected IPopupNavigationService PopupNavigationService { get; }

        protected IBrowserService BrowserService { get; }

        protected IDeviceService DeviceService { get; }

        /// <summary>
        /// Not a notifying property; it has to be set before InitializeTimelineAsync and the paging
        /// calls, which all pass it to the service.
        /// </summary>
        public TimelineType TimelineType { get; set; }

        public int TimelineId
        {
            get => _timelineId;
            set => SetProperty(ref _timelineId, value);
        }

        public UserProfileSummary UserProfile
        {
            get => _userProfile;
            set => SetProperty(ref _userProfile, value);
        }

        public bool IsAdminOrModerator
        {
            get => _isAdminOrModerator;
            set => SetProperty(ref _isAdminOrModerator, value);
        }

        public bool IsModeratorMode
        {
            get => _isModeratorMode;
            set => SetProperty(ref _isModeratorMode, value);
        }

        public bool IsOrganisationPageAdmin { get; set; }

        public bool IsPremiumAdmin { get; set; }

        public int? CustomerId { get; set; }

        public string ModeratorName { get; set; }

        /// <summary>
        /// Set by the list while it scrolls.
        /// </summary>
        public bool IsScrolling
        {
            get => _isScrolling;
            set => SetProperty(ref _isScrolling, value);
        }

        /// <summary>
        /// The last result of InitializeTimelineAsync, which can be null when the service returns
        /// none.
        /// </summary>
        public TimelineInfoAndPostsModel TimelineInfoAndPosts { get; protected set; }

        public ObservableRangeCollection<TimelinePostModel> TimelinePosts
        {
            get => _timelinePosts;
            set => SetProperty(ref _timelinePosts, value);
        }

        /// <summary>
        /// The post whose options were opened last, which the options act on when they come back.
        /// </summary>
        public IFeedPost SelectedPost { get; set; }

        public IAsyncCommand NewPostCommand => _newPostCommand ??= new AsyncCommand(NavigateToNewPostAsync, () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Creates a post starting from the device's pictures.
        /// </summary>
        public IAsyncCommand OpenGalleryCommand => _openGalleryCommand ??= new AsyncCommand(
            () => NavigateToCreatePostAsync(new NavigationParameters { { NavigationParameterKeys.GalleryRoute, NavigationRoutes.PhotosGallery } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Unlike the commands built by PostCommand, this one has no CanNavigate check;
        /// LikePostAsync ignores a post that isn't in TimelinePosts.
        /// </summary>
        public IAsyncCommand<IFeedPost> LikePostCommand => _likePostCommand ??= new AsyncCommand<IFeedPost>(LikePostAsync);

        /// <summary>
        /// CommentCommand and ShowPostCommentsCommand open the same screen; only CommentCommand
        /// asks it to focus the comment field.
        /// </summary>
        public IAsyncCommand<IFeedPost> CommentCommand => _commentCommand ??= PostCommand(post => ShowPostCommentsAsync(post, true));

        public IAsyncCommand<IFeedPost> ShowPostCommentsCommand => _showPostCommentsCommand ??= PostCommand(post => ShowPostCommentsAsync(post, false));

        /// <summary>
        /// The whole of a long post is shown with its comments.
        /// </summary>
        public IAsyncCommand<IFeedPost> ReadMoreCommand => _readMoreCommand ??= PostCommand(post => ShowPostCommentsAsync(post, false));

        public IAsyncCommand<IFeedPost> ShowPostLikesCommand => _showPostLikesCommand ??= PostCommand(ShowPostLikesAsync);

        public IAsyncCommand<IFeedPost> ShowPostOptionsCommand => _showPostOptionsCommand ??= PostCommand(ShowPostOptionsAsync);

        public IAsyncCommand<IFeedPost> ShowAuthorProfileCommand => _showAuthorProfileCommand ??= PostCommand(post => ShowProfileAsync(post, author: true));

        public IAsyncCommand<IFeedPost> ShowTimelineOwnerProfileCommand => _showTimelineOwnerProfileCommand ??= PostCommand(post => ShowProfileAsync(post, author: false));

        public IAsyncCommand<FeedImageSelectInfo> ShowImagesCommand => _showImagesCommand ??= new AsyncCommand<FeedImageSelectInfo>(ShowImagesAsync, _ => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Hands the pressed url to BrowserService as it is.
        /// </summary>
        public IAsyncCommand<string> HyperlinkPressedCommand => _hyperlinkPressedCommand ??= new AsyncCommand<string>(url => BrowserService.OpenAsync(url));

        /// <summary>
        /// Loads the preview of the link a post shows, once; posts without one are left alone.
        /// </summary>
        public static async Task SetLinkPreviewForPost(TimelinePostModel post)
        {
            var url = FeedPostContent.PreviewUrl(post?.PostDto);
            // Four exits before any request: no post, no service set yet, a preview already
            // loaded, or a url HasValidUrl rejects. Once a post has its preview, calling this
            // again for it does nothing.
            if (post == null || _linkPreviewService == null || post.LinkPreview != null || !_linkPreviewService.HasValidUrl(url))
            {
                return;
            }

            var result = await _linkPreviewService.GetLinkPreview(url, null);
            // The == true comparison makes a null Data count as invalid, so a failed or invalid
            // result leaves LinkPreview null and a later call tries again.
            if (result.IsSuccess && result.Data?.IsValid == true)
            {
                post.LinkPreview = result.Data;
            }
        }

        public override void Destroy()
        {
            // Unsubscribing first stops OnPostCreated from inserting into the posts of a destroyed
            // timeline.
            _postCreatedEvent.Unsubscribe(OnPostCreated);
            base.Destroy();
        }

        /// <summary>
        /// Puts the updated post in place of the one with its id.
        /// </summary>
        public void UpdatePost(TimelinePostModel updatedPost)
        {
            // Matches on both PostId and PostType, so posts of different types sharing an id stay
            // apart; ToList copies the collection only to use FindIndex. An updated post with no
            // match is dropped and the list is left unchanged.
            var index = TimelinePosts.ToList().FindIndex(x => x.PostId == updatedPost.PostId && x.PostType == updatedPost.PostType);
            if (index >= 0)
            {
                // Assigning by index replaces the one item in place, so the list sees a single
                // replaced row rather than a new collection.
                TimelinePosts[index] = updatedPost;
            }
        }

        /// <summary>
        /// The signed-in user's summary with their admin rights.
        /// </summary>
        protected async Task GetProfileInfoAsync()
        {
            // A null summary from the provider becomes an empty one, so this never sets
            // UserProfile to null.
            UserProfile = await AdminInfoProvider.ProvideAsync() ?? new UserProfileSummary();
        }

        /// <summary>
        /// Loads the first posts of the timeline.
        /// </summary>
        protected async Task InitializeTimelineAsync()
        {
            // Passes the current type, id, admin flag and CustomerId, so those have to be set
            // first; the named token lets the manager cancel this load.
            TimelineInfoAndPosts = await BaseTimelineService.InitializeTimelineAsync(TimelineType, TimelineId, IsAdminOrModerator,
                CustomerId, GetCancellationToken(nameof(InitializeTimelineAsync)));
            // A new collection replaces the old one rather than being refilled, raising one
            // property change; a null result gives an empty list.
            TimelinePosts = new ObservableRangeCollection<TimelinePostModel>(TimelineInfoAndPosts?.TimelinePosts ?? Enumerable.Empty<TimelinePostModel>());
            IsEmpty = !TimelinePosts.Any();
            // 1 while the service can fetch more and -1 otherwise; GetItemsAsync keeps this value
            // updated after each page.
            RemainingItemsThreshold = BaseTimelineService.CanFetchMore(TimelineType, IsAdminOrModerator) ? 1 : -1;
        }

        /// <summary>
        /// Loads the next posts at the end of the list, or the timeline again on refresh.
        /// </summary>
        protected override async Task GetItemsAsync(bool refresh = false)
        {
            // A refresh skips the busy check and starts over through InitializeTimelineAsync.
            if (refresh)
            {
                await InitializeTimelineAsync();
                return;
            }

            // This also turns paging off while another load runs, and that load sets the threshold
            // again when it ends. Example: two threshold hits in a row; the second finds IsBusy
            // and sets -1, then the first finishes and sets 1 if more posts remain.
            if (IsBusy || !BaseTimelineService.CanFetchMore(TimelineType, IsAdminOrModerator))
            {
                RemainingItemsThreshold = -1;
                return;
            }

            IsBusy = true;
            var posts = await BaseTimelineService.GetItemsAsync(TimelineType, IsAdminOrModerator);
            // A null page adds nothing but still updates the threshold below.
            if (posts != null)
            {
                TimelinePosts.AddRange(posts);
            }

            RemainingItemsThreshold = BaseTimelineService.CanFetchMore(TimelineType, IsAdminOrModerator) ? 1 : -1;
            IsBusy = false;
        }

        protected async Task RemovePostAsync(IFeedPost post)
        {
            if (post == null)
            {
                return;
            }

            // The service gets the whole current list and returns the list to show, which replaces
            // TimelinePosts; a null result empties it.
            IsBusy = true;
            var posts = await BaseTimelineService.RemovePostsAsync(TimelineType, post, TimelinePosts, IsAdminOrModerator, CustomerId,
                GetCancellationToken(nameof(RemovePostAsync)));
            TimelinePosts = new ObservableRangeCollection<TimelinePostModel>(posts ?? Enumerable.Empty<TimelinePostModel>());
            IsEmpty = !TimelinePosts.Any();
            IsBusy = false;
        }

        /// <summary>
        /// Comments on the selected post were turned off or on by its options.
        /// </summary>
        protected void ToggleCommenting()
        {
            // Only page and group post DTOs carry CommentsDisabled, so any other post, or no
            // selected post, is left as it is. The flag is flipped locally and not read back from
            // the service.
            switch (SelectedPost)
            {
                case UserPagePostDto pagePost:
                    pagePost.CommentsDisabled = !pagePost.CommentsDisabled;
                    break;
                case GroupPostDto groupPost:
                    groupPost.CommentsDisabled = !groupPost.CommentsDisabled;
                    break;
            }
        }

        protected Task ShowErrorsPopupAsync(IEnumerable<string> errors)
        {
            // The errors go to the popup unchanged under Messages.
            return PopupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Messages, errors }
            });
        }

        /// <summary>
        /// What comes back from the post options and their confirmations: the chosen option, a
        /// confirmed removal, or a page ignored (NeedsRefresh).
        /// </summary>
        protected async Task HandlePostOptionsResultAsync(INavigationParameters parameters)
        {
            // The three checks are independent, so a result carrying several keys runs each
            // matching step in this order.
            if (parameters.TryGetValue(NavigationParameterKeys.PostActionType, out PostOptions option))
            {
                await OnPostOptionSelectedAsync(option);
            }

            // Confirmed is the answer of the removal confirmation opened for RemovePost, and it
            // removes SelectedPost, the post whose options were opened last.
            if (parameters.TryGetValue(NavigationParameterKeys.Confirmed, out bool confirmed) && confirmed)
            {
                await RemovePostAsync(SelectedPost);
            }

            // NeedsRefresh is the answer after a page was ignored, and it reloads the whole
            // timeline.
            if (parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool needsRefresh) && needsRefresh)
            {
                await RefreshAsync();
            }
        }

        /// <summary>
        /// Virtual, so a subclass can give its new-post command other parameters or a different
        /// route.
        /// </summary>
        protected virtual Task NavigateToNewPostAsync() => NavigateToCreatePostAsync(new NavigationParameters());

        private async Task NavigateToCreatePostAsync(NavigationParameters parameters)
        {
            // Every create-post navigation adds the timeline's id and type to whatever the caller
            // passed, such as the GalleryRoute from OpenGalleryCommand.
            parameters.Add(NavigationParameterKeys.TimelineId, TimelineId);
            parameters.Add(NavigationParameterKeys.TimelineType, TimelineType);
            await NavigateAsync(NavigationRoutes.CreatePost, parameters);
        }

        private async Task OnPostOptionSelectedAsync(PostOptions option)
        {
            switch (option)
            {
                case PostOptions.RemovePost:
                    // Only opens the confirmation; the removal itself waits for Confirmed to come
                    // back in HandlePostOptionsResultAsync.
                    await PopupNavigationService.NavigateAsync(NavigationRoutes.PostRemoveConfirmPopup);
                    break;
                case PostOptions.ReportPost:
                    // Opens the report screen with the report type and the id that FeedPostContent
                    // gives for the selected post.
                    await NavigateAsync(NavigationRoutes.ReportUser, new NavigationParameters
                    {
                        { NavigationParameterKeys.ReportTypeKey, FeedPostContent.ReportType(SelectedPost) },
                        { NavigationParameterKeys.ReportId, FeedPostContent.QuotedPostId(SelectedPost) }
                    });
                    break;
                case PostOptions.IgnorePage:
                    // Passes the selected post to the confirmation popup; its NeedsRefresh answer
                    // is handled in HandlePostOptionsResultAsync.
                    await PopupNavigationService.NavigateAsync(NavigationRoutes.PostIgnorePageConfirmPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.FeedPost, SelectedPost }
                    });
                    break;
            }
        }

        private async Task LikePostAsync(IFeedPost feedPost)
        {
            // Finds the model by reference to its DTO, so a post object that doesn't come from
            // this list does nothing.
            var post = TimelinePosts.FirstOrDefault(x => x.PostDto == feedPost);
            if (post == null)
            {
                return;
            }

            // The like state and the count change before the service call, so the view updates at
            // once. The model is then rebuilt from the DTO and swapped in through UpdatePost so
            // that bindings see the new values.
            post.IsLikedByViewer = !post.IsLikedByViewer;
            FeedPostContent.CountLike(feedPost, post.IsLikedByViewer);
            await BaseTimelineService.LikeOrUnlikePostAsync(post, GetCancellationToken(nameof(LikePostAsync)));
            UpdatePost(BaseTimelineService.CreatePostModel(feedPost));
        }

        private Task ShowPostCommentsAsync(IFeedPost post, bool focusComment)
        {
            // Passes this view model as the TimelinePostUpdater parameter; UpdatePost is the
            // method it offers for changed posts.
            return NavigateAsync(NavigationRoutes.PostComments, new NavigationParameters
            {
                { NavigationParameterKeys.PostId, post.PostId },
                { NavigationParameterKeys.FeedPost, post },
                { NavigationParameterKeys.CommentsPostType, FeedPostContent.CommentsPostType(post) },
                { NavigationParameterKeys.CommentsFocusTextField, focusComment },
                { NavigationParameterKeys.TimelinePostUpdater, this },
                { NavigationParameterKeys.IsModeratorMode, IsModeratorMode },
                { NavigationParameterKeys.CustomerId, CustomerId }
            });
        }

        private Task ShowPostLikesAsync(IFeedPost post)
        {
            // The cast keeps the underlying number of CommentsPostType, so the two enums have to
            // number their post types the same way.
            return NavigateAsync(NavigationRoutes.PostLikes, new NavigationParameters
            {
                { NavigationParameterKeys.PostId, FeedPostContent.QuotedPostId(post) },
                { NavigationParameterKeys.LikesPostType, (LikesPostType)FeedPostContent.CommentsPostType(post) }
            });
        }

        private async Task ShowPostOptionsAsync(IFeedPost post)
        {
            // Recorded before the popup opens, because the option results are handled later
            // against SelectedPost and not against the post passed here.
            SelectedPost = post;
            var isAuthor = FeedPostContent.IsAuthor(post);
            // Removal is offered to the author, to the timeline's owner, or in moderator mode;
            // reporting is offered to anyone but the author; the text to copy is the post body.
            await PopupNavigationService.NavigateAsync(NavigationRoutes.PostOptionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.CanRemovePost, isAuthor || FeedPostContent.IsTimelineOwner(post) || IsModeratorMode },
                { NavigationParameterKeys.CanReportPost, !isAuthor },
                { NavigationParameterKeys.PageCanBeIgnored, FeedPostContent.IsPageSuggestion(post) },
                { NavigationParameterKeys.TextToCopy, FeedPostContent.Body(post) }
            });
        }

        private Task ShowProfileAsync(IFeedPost post, bool author)
        {
            // A post from a page opens that page's newsfeed, whatever the author flag asks for.
            var page = FeedPostContent.Page(post);
            if (page != null)
            {
                return NavigateAsync(NavigationRoutes.PageNewsfeed, new NavigationParameters { { NavigationParameterKeys.SelectedPageId, page.PageId } });
            }

            // ?? binds tighter than ?:, so the owner falls back to the author only when author is
            // false; a post with neither profile opens nothing.
            var profile = author ? FeedPostContent.Author(post) : FeedPostContent.TimelineOwner(post) ?? FeedPostContent.Author(post);
            return profile == null
                ? Task.CompletedTask
                : NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters { { NavigationParameterKeys.ProfileId, profile.Id } });
        }

        private Task ShowImagesAsync(FeedImageSelectInfo info)
        {
            // Looks the post up by id among the loaded posts; a post with no images opens nothing.
            var post = TimelinePosts.FirstOrDefault(x => x.PostId == info?.PostId);
            var images = FeedPostContent.ImageUrls(post?.PostDto).ToList();
            if (!images.Any())
            {
                return Task.CompletedTask;
            }

            // The cast stores the list typed as IEnumerable<string>; Position tells the viewer
            // which of the images was picked.
            return NavigateAsync(NavigationRoutes.ImagesViewer, new NavigationParameters
            {
                { NavigationParameterKeys.ImagesCollection, (IEnumerable<string>)images },
                { NavigationParameterKeys.ImagePosition, info.Position }
            });
        }

        private void OnPostCreated(TimelinePostModel post)
        {
            // Only the Main timeline takes new posts, and a post whose id is already listed is
            // skipped so it isn't shown twice.
            if (TimelineType == TimelineType.Main && post != null && TimelinePosts.All(x => x.PostId != post.PostId))
            {
                // The insert and the IsEmpty change are queued to the main thread, where bound
                // collections have to change, because the event can be raised from another thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    TimelinePosts.Insert(0, post);
                    IsEmpty = false;
                });
            }
        }

        /// <summary>
        /// Shared wrapper for the post commands: a null post does nothing, and CanExecute follows
        /// CanNavigate through ObservesProperty.
        /// </summary>
        private IAsyncCommand<IFeedPost> PostCommand(System.Func<IFeedPost, Task> action) =>
            new AsyncCommand<IFeedPost>(post => post == null ? Task.CompletedTask : action(post), _ => CanNavigate)
                .ObservesProperty(() => CanNavigate);
    }
}
