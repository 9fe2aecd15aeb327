/*
 * Drives the screen for one page's timeline. It loads the page's header details and posts through
 * the timeline base class, and it offers like, unlike, contact, information and options actions.
 * It also reacts to results sent back when other screens or popups return to it. OnNavigatedTo is
 * the entry point: on first arrival it reads the page id and role flags from the navigation
 * parameters and calls LoadPageAsync, while on a return it acts on refresh, post-removal and
 * page-deletion keys. LoadPageAsync copies the loaded page info into bindable properties and then
 * recomputes whether the write-something box shows. Flags collected along the way, such as
 * _refreshPages, are handed back to the previous screen in NavigateBackAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Social.Pages;
using Loop.Core.Social.Pages.EditPage;
using Loop.Core.Social.Pages.PageTimeline;
using Loop.Core.Social.Timeline;
using Loop.Core.Social.Timeline.Models;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;
using Loop.Framework.Core.Events;
using Loop.Core.Application.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Social.MainMenu;
using Loop.Core.Social.Premium.Services;
using Loop.Core.Social.UserProfiles;
using Loop.App.Services;
using Loop.Presentation.Services;
using Loop.App.ViewModels.Newsfeed;

namespace Loop.App.ViewModels.Pages
{
    public class PageNewsfeedViewModel : BaseTimelineViewModel, IBackButtonAware
    {
        #region private fields

        /// <summary>
        /// Set when the caller asked for a refresh, after a like or unlike, or after a reload on
        /// return; NavigateBackAsync sends it as RefreshMyPages so the previous screen can reload
        /// its list.
        /// </summary>
        private bool _refreshPages;
        /// <summary>
        /// Copied from RefreshTimeline on first arrival and sent back under the same key in
        /// NavigateBackAsync.
        /// </summary>
        private bool _navigateFromTimeline;
        private string _pageName;
        private string _imageUrl;
        private bool _hasAvatar;
        private bool _isMyPage;
        private bool _isLikedPage;
        private bool _isTrustPage;
        private bool _isDefaultPage;
        private int _followersNumber;
        private bool _isWriteSomethingVisible;
        /// <summary>
        /// Taken from the IsModeratorMode navigation parameter on any arrival that carries it and
        /// stamped onto each loaded post; it is separate from the IsModeratorMode property, which
        /// on first arrival follows IsAdminOrModerator.
        /// </summary>
        private bool _isInModeratorMode;
        private IAsyncCommand _likePageCommand;
        private IAsyncCommand _unlikePageCommand;
        private IAsyncCommand _showInformationPopupCommand;
        private IAsyncCommand _showOptionsCommand;
        private IAsyncCommand _contactUsCommand;
        private IAsyncCommand<IFeedPost> _showPostOptionsCommand;
        /// <summary>
        /// Trust names shown by the information popup; it starts empty and each online load
        /// replaces it with a list, falling back to an empty one.
        /// </summary>
        private IEnumerable<string> _trusts = new List<string>();

        private readonly IPageProvider _pageProvider;
        private readonly IEditPageService _editPageService;
        private readonly IUserContext _userContext;
        private readonly IUserProfileService _userProfileService;
        private readonly IPagesService _pagesService;

        #endregion

        #region constructors

        public PageNewsfeedViewModel(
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
            IEventAggregator eventAggregator,
            IPageProvider pageProvider,
            IEditPageService editPageService,
            IUserContext userContext,
            IUserProfileService userProfileService,
            IPagesService pagesService)
            : base(
                navigationService,
                  localizationService,
                  connectivityService,
                  cancellationTokenManager,
                  debounceDispatcher,
                  baseTimelineService,
                  permissionService,
                  adminInfoProvider,
                  popupNavigationService,
                  browserService,
                  imageControlService,
                  deviceService,
                  linkPreviewService,
                  eventAggregator)
        {
            _pageProvider = pageProvider;
            _editPageService = editPageService;
            _userContext = userContext;
            _userProfileService = userProfileService;
            _pagesService = pagesService;

            // The names registered here match the strings later passed to GetCancellationToken by
            // the like, unlike, contact, options and delete methods.
            CancellationTokenManager.AddCancellationTokens("LikePageAsync", "UnlikePageAsync", "NavigateToContactUsAsync", "ShowOptionsAsync", "DeletePageAsync");

            // The same value is sent to the create-post screen in NavigateToNewPostAsync.
            TimelineType = TimelineType.Page;
        }

        #endregion

        #region public properties

        public bool NeedsUserConfirmationToNavigateBack { get; set; }

        /// <summary>
        /// True once a load has filled PageName; the PageName setter raises this property's change
        /// so bindings update with it.
        /// </summary>
        public bool IsPageInfoLoaded => !string.IsNullOrEmpty(PageName);


        public bool IsWriteSomethingVisible
        {
            get => _isWriteSomethingVisible;
            set => SetProperty(ref _isWriteSomethingVisible, value);
        }

        public bool IsCreatedByCurrentUser { get; set; }

        public bool IsMyPage
        {
            get => _isMyPage;
            set
            {
                SetProperty(ref _isMyPage, value);
                // Raised because the write-something box depends on page ownership, though in this
                // class the box's value is recomputed by ShowWriteSomething, which LoadPageAsync
                // calls.
                RaisePropertyChanged(nameof(IsWriteSomethingVisible));
            }
        }

        public bool HasAvatar
        {
            get => _hasAvatar;
            set => SetProperty(ref _hasAvatar, value);
        }

        public bool IsLikedPage
        {
            get => _isLikedPage;
            set => SetProperty(ref _isLikedPage, value);
        }

        public bool IsTrustPage
        {
            get => _isTrustPage;
            set => SetProperty(ref _isTrustPage, value);
        }

        public bool IsDefaultPage
        {
            get => _isDefaultPage;
            set => SetProperty(ref _isDefaultPage, value);
        }

        public int FollowersNumber
        {
            get => _followersNumber;
            set => SetProperty(ref _followersNumber, value);
        }

        public string PageName
        {
            get => _pageName;
            set
            {
                SetProperty(ref _pageName, value);
                RaisePropertyChanged(nameof(IsPageInfoLoaded));
            }
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        /// <summary>
        /// Each command is built on first access and cached; contact, information, unlike and like
        /// are disabled while IsBusy is true and re-evaluated when IsBusy changes.
        /// </summary>
        public IAsyncCommand ContactUsCommand => _contactUsCommand ?? (_contactUsCommand = new AsyncCommand(async () =>
            {
                await NavigateToContactUsAsync();
            }, () => !IsBusy).ObservesProperty(() => IsBusy));

        public IAsyncCommand ShowInformationPopupCommand => _showInformationPopupCommand ?? (_showInformationPopupCommand = new AsyncCommand(async () =>
            {
                await ShowInformationPopupAsync();
            }, () => !IsBusy).ObservesProperty(() => IsBusy));

        public IAsyncCommand UnlikePageCommand => _unlikePageCommand ?? (_unlikePageCommand = new AsyncCommand(async () =>
            {
                await UnlikePageAsync();
            }, () => !IsBusy).ObservesProperty(() => IsBusy));

        public IAsyncCommand LikePageCommand => _likePageCommand ?? (_likePageCommand = new AsyncCommand(async () =>
            {
                await LikePageAsync();
            }, () => !IsBusy).ObservesProperty(() => IsBusy));

        /// <summary>
        /// Options is gated on CanNavigate instead, which other navigations clear while they run.
        /// </summary>
        /// <summary>
        /// A page's posts have their own options; their answers come back to OnNavigatedTo.
        /// </summary>
        public new IAsyncCommand<IFeedPost> ShowPostOptionsCommand => _showPostOptionsCommand ?? (_showPostOptionsCommand = new AsyncCommand<IFeedPost>(
            ShowPagePostOptionsAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate));

        /// <summary>
        /// ShowOptionsAsync clears CanNavigate for the whole admin lookup and popup, which keeps
        /// this command disabled until it finishes.
        /// </summary>
        public IAsyncCommand ShowOptionsCommand => _showOptionsCommand ?? (_showOptionsCommand = new AsyncCommand(async () =>
            {
                await ShowOptionsAsync();
            }, () => CanNavigate).ObservesProperty(() => CanNavigate));
        #endregion

        #region page lifecycle

        /// <summary>
        /// Profile info is loaded first because the first-arrival branch reads UserProfile flags
        /// straight after it.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            bool isConfirmed;
            await GetProfileInfoAsync();

            // Read before the mode check, so posts loaded on either path get the moderator-mode
            // value from this navigation.
            if (parameters.TryGetValue(NavigationParameterKeys.IsModeratorMode, out bool isModeratorMode))
            {
                _isInModeratorMode = isModeratorMode;
            }

            // First arrival reads the page id and role flags, then loads. Any other mode means a
            // return from another screen or popup, and only the result keys below are handled.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                IsAdminOrModerator = parameters.GetValue<bool>(NavigationParameterKeys.IsAdminOrModerator);
                IsModeratorMode = IsAdminOrModerator;
                // In moderator mode the translated ModeratorPagesTitleFormat gets the translated
                // word for a page as its one argument; otherwise the title is that word alone.
                Title = IsModeratorMode ? string.Format(LocalizationService.Translate("ModeratorPagesTitleFormat"), LocalizationService.Translate("Page")) : LocalizationService.Translate("Page");
                TimelineId = parameters.GetValue<int>(NavigationParameterKeys.SelectedPageId);
                IsOrganisationPageAdmin = UserProfile.IsOrganisationPageAdmin;
                IsPremiumAdmin = UserProfile.IsPremiumAdmin;

                // The customer id and moderator name are read only when online; otherwise they
                // keep their current values.
                if (IsAdminOrModerator && IsInternetConnected)
                {
                    CustomerId = parameters.GetValue<int>(NavigationParameterKeys.CustomerId);
                    ModeratorName = _userContext.DisplayName;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.RefreshMyPages, out bool refresh))
                {
                    _refreshPages = refresh;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.RefreshTimeline, out bool navigateFromTimeline))
                {
                    _navigateFromTimeline = navigateFromTimeline;
                }

                // TimelineId is set before this call; LoadPageAsync then overwrites it with the id
                // of the page actually returned.
                await LoadPageAsync();
            }
            else
            {
                // A true RefreshNewsfeed reloads the page and marks _refreshPages so the previous
                // screen reloads as well.
                if (parameters.TryGetValue(NavigationParameterKeys.RefreshNewsfeed, out bool refreshNewsfeed) && refreshNewsfeed)
                {
                    _refreshPages = true;
                    await LoadPageAsync();
                }

                // NeedsRefresh is handled the same way as RefreshNewsfeed, with its own reload.
                if (parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool refreshTimeline) && refreshTimeline)
                {
                    _refreshPages = true;
                    await LoadPageAsync();
                }

                // A post is removed only when both RemovePagePost and Confirmed come back true;
                // the post removed is the one stored in SelectedPost when its options were opened.
                if (parameters.TryGetValue(NavigationParameterKeys.RemovePagePost, out bool refreshApp) && refreshApp)
                {
                    if (parameters.TryGetValue(NavigationParameterKeys.Confirmed, out isConfirmed) && isConfirmed)
                    {
                        await RemovePostAsync(SelectedPost);
                    }
                }

                // A page id under DeletePage deletes that page, and DeletePageAsync then leaves
                // this screen.
                if (parameters.TryGetValue(NavigationParameterKeys.DeletePage, out int pageId))
                {
                    await DeletePageAsync(pageId);
                }
            }

            // Only the presence of the key is checked; its value is not consulted before
            // ToggleCommenting is called.
            if (parameters.TryGetValue(NavigationParameterKeys.AreCommentsDisabled, out bool areCommentsDisabled))
            {
                ToggleCommenting();
            }
        }

        /// <summary>
        /// IsRefreshing is set for the duration of the reload so the refresh indicator clears when
        /// it ends.
        /// </summary>
        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await LoadPageAsync();
            IsRefreshing = false;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Returns true after navigating back through NavigateBackAsync.
        /// </summary>
        public async Task<bool> OnBackButtonPress()
        {
            await NavigateBackAsync();

            return true;
        }

        /// <summary>
        /// The parameters argument is not used; the previous screen receives the two refresh flags
        /// gathered on this screen, each false unless something set it.
        /// </summary>
        public override Task NavigateBackAsync(INavigationParameters parameters = null)
        {
            return NavigationService.GoBackAsync(new NavigationParameters()
            {
                { NavigationParameterKeys.RefreshMyPages, _refreshPages},
                { NavigationParameterKeys.RefreshTimeline, _navigateFromTimeline}
            });
        }
        #endregion

        #region protected methods
        protected override async Task NavigateToNewPostAsync()
        {
            // CanNavigate is cleared so the options commands stay disabled during the navigation,
            // and it is restored once the navigation returns.
            CanNavigate = false;
            // Built from the backing fields so the create-post screen receives the page's name,
            // image and ownership together with the timeline id and type.
            var page = new PageSummary
            {
                ImageUrl = _imageUrl,
                PageName = _pageName,
                IsMyPage = _isMyPage
            };

            await NavigateAsync(NavigationRoutes.CreatePost, new NavigationParameters
            {
                { NavigationParameterKeys.TimelineId, TimelineId },
                { NavigationParameterKeys.TimelineType, TimelineType.Page},
                { NavigationParameterKeys.Page, page},
            }, allowRepeat: true);

            CanNavigate = true;
        }
        #endregion

        #region private methods

        private async Task DeletePageAsync(int pageId)
        {
            var result = await _pagesService.DeletePageAsync(pageId, GetCancellationToken("DeletePageAsync"));

            // Errors are shown only when the call failed and returned at least one error. In every
            // case the screen then goes back with RefreshMyPages true, so a failure with an empty
            // error list returns without a message.
            if (!result.IsSuccess && result.Errors.Any())
            {
                await ShowErrorsPopupAsync(result.Errors);
            }

            await NavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.RefreshMyPages, true } });
        }

        private async Task ShowInformationPopupAsync()
        {
            CanNavigate = false;
            // ToList builds a new list, so the popup gets its own copy of the trust names rather
            // than the field's collection.
            await PopupNavigationService.NavigateAsync(NavigationRoutes.PageNewsfeedInfoPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Title, PageName },
                { NavigationParameterKeys.IsAdmin, IsMyPage },
                { NavigationParameterKeys.Trusts, _trusts.ToList() }
            });
            CanNavigate = true;
        }

        private async Task LikePageAsync()
        {
            IsBusy = true;
            await _pageProvider.LikePage(GetCancellationToken("LikePageAsync"));
            // Liked state and followers are updated locally after the call returns rather than by
            // reloading; for example, 10 followers become 11 here and go back to 10 after an
            // unlike.
            IsLikedPage = true;
            // Makes the previous screen reload its page list on the way back, since the like
            // changed it.
            _refreshPages = true;
            FollowersNumber++;
            IsBusy = false;
        }

        private async Task UnlikePageAsync()
        {
            IsBusy = true;
            await _pageProvider.UnLikePage(GetCancellationToken("UnlikePageAsync"));
            IsLikedPage = false;
            _refreshPages = true;
            FollowersNumber--;
            IsBusy = false;
        }

        private async Task NavigateToContactUsAsync()
        {
            // Fetches the thread used to message the page's admins, then opens the chat on it with
            // AdminsThread set.
            var threadId = await _pageProvider.GetPageAdminMessageThread(GetCancellationToken("NavigateToContactUsAsync"));

            var navigationParams = new NavigationParameters
            {
                {NavigationParameterKeys.ThreadId, threadId},
                {NavigationParameterKeys.AdminsThread, true}
            };
            await NavigateAsync(NavigationRoutes.Chat, navigationParams);
        }

        private async Task ShowPagePostOptionsAsync(IFeedPost post)
        {
            // Stored so that a confirmed RemovePagePost result arriving later in OnNavigatedTo
            // knows which post to remove.
            SelectedPost = post;
            // The popup receives the viewer's page roles together with traits of this post:
            // authorship, whether it is a page suggestion, and whether its comments are disabled.
            await PopupNavigationService.NavigateAsync(NavigationRoutes.PagePostOptionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.FeedPost, post },
                { NavigationParameterKeys.IsAdmin, IsMyPage },
                { NavigationParameterKeys.IsAuthor, FeedPostContent.IsAuthor(post) },
                { NavigationParameterKeys.PageCanBeIgnored, FeedPostContent.IsPageSuggestion(post) },
                { NavigationParameterKeys.IsPremiumAdmin, IsPremiumAdmin },
                { NavigationParameterKeys.IsTrustPage, IsTrustPage },
                { NavigationParameterKeys.IsOrganisationPageAdmin, IsOrganisationPageAdmin },
                { NavigationParameterKeys.IsModeratorMode, IsModeratorMode },
                { NavigationParameterKeys.AreCommentsDisabled, FeedPostContent.CommentsDisabled(post) }
            });
        }

        private async Task ShowOptionsAsync()
        {
            CanNavigate = false;
            // The admin list is fetched each time the options open, so the admin check below uses
            // the list as it stands at that moment.
            var result = await _editPageService.GetPageAdminsAsync(TimelineId, GetCancellationToken("ShowOptionsAsync"));
            // Comparing with true turns a null result, null data or no match into false; for
            // example, admins with ids 4 and 9 and a current user with id 9 give true.
            bool hasPageAdmin = result?.Data?.Any(x => x.Id == _userContext.Id) == true;
            // IsAdmin is true when the provider marks the page as the user's own or when the user
            // appears in the admin list.
            await PopupNavigationService.NavigateAsync(NavigationRoutes.PageDetailsOptionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.IsAdmin, _pageProvider.IsMyPage || hasPageAdmin},
                {NavigationParameterKeys.SelectedPageId, _pageProvider.PageId},
                {NavigationParameterKeys.IsPremiumAdmin, UserProfile.IsPremiumAdmin},
                {NavigationParameterKeys.IsModerator, UserProfile.IsModerator},
                {NavigationParameterKeys.IsPageCreatedByCurrentUser, IsCreatedByCurrentUser },
                {NavigationParameterKeys.IsTrustPage, IsTrustPage },
                {NavigationParameterKeys.IsDefaultPage, IsDefaultPage },
                {NavigationParameterKeys.IsOrganisationPageAdmin, IsOrganisationPageAdmin }
            });
            CanNavigate = true;
        }

        private async Task LoadPageAsync()
        {
            // Offline, nothing is fetched and the current page data stays as it is, but the
            // write-something visibility is still recomputed from the present flags.
            if (!IsInternetConnected)
            {
                IsWriteSomethingVisible = ShowWriteSomething();
                return;
            }

            IsBusy = true;
            // After InitializeTimelineAsync, TimelineInfoAndPosts is read; each value below falls
            // back to its default (0, false or null) when it or its page info is null.
            await InitializeTimelineAsync();
            TimelineId = TimelineInfoAndPosts?.PageInfo?.Id ?? default;
            PageName = TimelineInfoAndPosts?.PageInfo?.Name;
            ImageUrl = TimelineInfoAndPosts?.PageInfo?.ImageUrl;
            HasAvatar = TimelineInfoAndPosts?.PageInfo?.HasImage ?? default;
            IsLikedPage = TimelineInfoAndPosts?.PageInfo?.IsLikedPage ?? default;
            IsMyPage = TimelineInfoAndPosts?.PageInfo?.IsMyPage ?? default;
            IsTrustPage = TimelineInfoAndPosts?.PageInfo?.IsTrustPage ?? default;
            IsDefaultPage = TimelineInfoAndPosts?.PageInfo?.IsDefaultPage ?? default;
            FollowersNumber = TimelineInfoAndPosts?.PageInfo?.Followers ?? default;
            IsCreatedByCurrentUser = TimelineInfoAndPosts?.PageInfo?.CreatedById == _userContext.Id;

            // A page id under 1, for example 0 when no page info came back, counts as no page: the
            // trusts are emptied and the posts are replaced with an empty collection, which makes
            // IsEmpty true.
            if (TimelineId < 1)
            {
                _trusts = new List<string>();
                TimelinePosts = new ObservableRangeCollection<TimelinePostModel>();
            }
            else
            {
                _trusts = TimelineInfoAndPosts?.PageInfo?.Trusts?.ToList() ?? new List<string>();
            }

            // Computed after the possible clearing above so that it matches the posts actually
            // kept.
            IsEmpty = !TimelinePosts.Any();

            // Each post gets the moderator-mode flag from the navigation parameters.
            foreach (var post in TimelinePosts)
            {
                post.IsInModeratorMode = _isInModeratorMode;
            }

            IsBusy = false;
            // Computed last because it depends on IsMyPage and IsTrustPage, which are set above.
            IsWriteSomethingVisible = ShowWriteSomething();
        }

        private bool ShowWriteSomething()
        {
            // Moderator mode always hides the box. A trust page shows it only to organisation page
            // admins or premium admins, and any other page shows it only to its owner. For
            // example, a trust page the user owns, without either admin role, gives false.
            if (IsModeratorMode)
            {
                return false;
            }

            if (IsTrustPage)
            {
                return IsOrganisationPageAdmin || IsPremiumAdmin;
            }

            return IsMyPage;
        }

        #endregion  
    }
}
