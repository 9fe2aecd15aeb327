/*
 * Shows the per-post options popup for a page post: it decides which actions the user may see and
 * then runs the one chosen. OnNavigatedTo first loads the selected customer, then reads the
 * caller's role flags, the post and the comments state, and turns them into the Show/Can
 * properties the view binds to. Each action command sets CanNavigate to false while it works and
 * back to true afterwards, so a second tap cannot start another navigation meanwhile. Edit,
 * remove, report and ignore each open another screen, carrying the post or its id. Toggling
 * comments calls the post service itself and returns the new state to the caller, and copying puts
 * the post text on the clipboard.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Social;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages.PageTimeline;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.ViewModels.Pages.Popups
{
    public class PagePostOptionsPopupViewModel : BasePopupViewModel
    {
        private IAsyncCommand _editPostCommand;
        private IAsyncCommand _removePostCommand;
        private IAsyncCommand _reportPostCommand;
        private IAsyncCommand _ignorePageCommand;
        private IAsyncCommand _toggleCommentingCommand;
        private IAsyncCommand _copyTextCommand;
        private bool _showEditOption;
        private bool _showRemoveOption;
        private bool _showReportOption;
        private bool _showIgnoreOption;
        private bool _canDisablePostCommentsOption;
        private bool _canEnablePostCommentsOption;
        /// <summary>
        /// Kept from the navigation parameters because ToggleCommenting later sends it as
        /// ModeratorMode.
        /// </summary>
        private bool _isModeratorMode;
        /// <summary>
        /// The comments state when the popup opened; ToggleCommenting asks for its opposite and
        /// reports the opposite back.
        /// </summary>
        private bool _areCommentsDisabled;
        /// <summary>
        /// Set by GetSelectedCustomerAsync in OnNavigatedTo; ToggleCommenting reads its Id, so that
        /// method relies on this load having finished.
        /// </summary>
        private Customer _selectedCustomer;
        /// <summary>
        /// The post these options act on, passed in as FeedPost; every action reads at least its
        /// PostId or the post itself.
        /// </summary>
        private IFeedPost _pagePost;
        private readonly IPagePostService _pagePostService;
        private readonly ICustomerService _customerService;

        public bool ShowEditOption { get => _showEditOption; set => SetProperty(ref _showEditOption, value); }
        public bool ShowRemoveOption { get => _showRemoveOption; set => SetProperty(ref _showRemoveOption, value); }
        public bool ShowReportOption { get => _showReportOption; set => SetProperty(ref _showReportOption, value); }
        public bool ShowIgnoreOption { get => _showIgnoreOption; set => SetProperty(ref _showIgnoreOption, value); }
        public bool CanDisablePostCommentsOption { get => _canDisablePostCommentsOption; set => SetProperty(ref _canDisablePostCommentsOption, value); }
        public bool CanEnablePostCommentsOption { get => _canEnablePostCommentsOption; set => SetProperty(ref _canEnablePostCommentsOption, value); }

        public PagePostOptionsPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            IPagePostService pagePostService,
            ICustomerService customerService)
            : base(popupNavigationService, localizationService)
        {
            _pagePostService = pagePostService;
            _customerService = customerService;
        }

        /// <summary>
        /// Each command is built on first read and reused afterwards, and can run only while
        /// CanNavigate is true; ObservesProperty ties that check to changes of CanNavigate.
        /// </summary>
        public IAsyncCommand EditPostCommand =>
            _editPostCommand ??= new AsyncCommand(async () =>
                await EditPostAsync(),
                () => CanNavigate)
                .ObservesProperty(() => CanNavigate);

        public IAsyncCommand RemovePostCommand =>
            _removePostCommand ??= new AsyncCommand(async () =>
            await RemovePostAsync(),
            () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public IAsyncCommand ReportPostCommand =>
            _reportPostCommand ??= new AsyncCommand(async () =>
            await ReportPostAsync(),
            () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public IAsyncCommand IgnorePageCommand =>
            _ignorePageCommand ??= new AsyncCommand(async () =>
            await IgnorePageAsync(),
            () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public IAsyncCommand ToggleCommentingCommand =>
            _toggleCommentingCommand ??= new AsyncCommand(async () =>
            await ToggleCommenting(),
            () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public IAsyncCommand CopyTextCommand =>
            _copyTextCommand ??= new AsyncCommand(async () =>
            await CopyTextAsync(),
            () => CanNavigate)
            .ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters navigationParameters)
        {
            // The customer is awaited before any flag is set, so the option properties keep their
            // defaults until this call returns.
            await GetSelectedCustomerAsync();

            var isPageAdmin = navigationParameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);
            var isAuthor = navigationParameters.GetValue<bool>(NavigationParameterKeys.IsAuthor);
            var canBeIgnored = navigationParameters.GetValue<bool>(NavigationParameterKeys.PageCanBeIgnored);
            var isPremiumAdmin = navigationParameters.GetValue<bool>(NavigationParameterKeys.IsPremiumAdmin);
            var isTrustPage = navigationParameters.GetValue<bool>(NavigationParameterKeys.IsTrustPage);
            var isOrganisationPageAdmin = navigationParameters.GetValue<bool>(NavigationParameterKeys.IsOrganisationPageAdmin);

            _pagePost = navigationParameters.GetValue<IFeedPost>(NavigationParameterKeys.FeedPost);

            _isModeratorMode = navigationParameters.GetValue<bool>(NavigationParameterKeys.IsModeratorMode);

            _areCommentsDisabled = navigationParameters.GetValue<bool>(NavigationParameterKeys.AreCommentsDisabled);

            // Edit and remove follow different rules, worked out in the two helpers below, because
            // moderator mode allows removing a post but not editing it.
            ShowEditOption = SetShowEditOption(isPageAdmin, isPremiumAdmin, isTrustPage, _isModeratorMode, isOrganisationPageAdmin);
            ShowRemoveOption = SetShowRemoveOption(isPageAdmin, isPremiumAdmin, isTrustPage, _isModeratorMode, isOrganisationPageAdmin);

            // Admins and the author are not offered the report option; anyone else is.
            ShowReportOption = !isPageAdmin && !isAuthor;
            ShowIgnoreOption = canBeIgnored;

            // Comments are always in exactly one state, so at most one of these two is true; for a
            // page admin with comments on, Disable is shown and Enable is hidden.
            CanDisablePostCommentsOption = !_areCommentsDisabled && (isPageAdmin || _isModeratorMode);
            CanEnablePostCommentsOption = _areCommentsDisabled && (isPageAdmin || _isModeratorMode);
        }

        /// <summary>
        /// Moderator mode always hides edit. On a trust page only an organisation page admin or a
        /// premium admin may edit, so a plain page admin there gets false; on any other page
        /// isAdmin alone decides.
        /// </summary>
        private bool SetShowEditOption(bool isAdmin, bool isPremiumAdmin, bool isTrustPage, bool isModeratorMode, bool isOrganisationPageAdmin)
        {
            if (isModeratorMode)
                return false;

            if (isTrustPage)
                return isOrganisationPageAdmin || isPremiumAdmin;

            return isAdmin;
        }

        /// <summary>
        /// On a trust page, moderator mode, premium admin or organisation page admin allows removal
        /// and isAdmin is ignored; elsewhere isAdmin or moderator mode does. For example, a
        /// moderator on a normal page gets true here but false from SetShowEditOption.
        /// </summary>
        private bool SetShowRemoveOption(bool isAdmin, bool isPremiumAdmin, bool isTrustPage, bool isModeratorMode, bool isOrganisationPageAdmin)
        {
            if (isTrustPage)
                return isModeratorMode || isPremiumAdmin || isOrganisationPageAdmin;

            return isAdmin || isModeratorMode;
        }

        public async Task EditPostAsync()
        {
            CanNavigate = false;

            // Only a UserPagePostDto carries a Body; for any other post type the cast gives null
            // and PostBody is sent as null, while PostId still comes from the post itself.
            var post = _pagePost as UserPagePostDto;
            var navigationParameters = new NavigationParameters
            {
                { NavigationParameterKeys.PostId, _pagePost.PostId },
                { NavigationParameterKeys.PostBody, post?.Body }
            };

            // Opens the post editor with the existing id and body.
            await PopupNavigationService.NavigateAsync(NavigationRoutes.CreatePost, navigationParameters);

            CanNavigate = true;
        }

        public async Task RemovePostAsync()
        {
            CanNavigate = false;

            var navigationParameters = new NavigationParameters
            {
                { NavigationParameterKeys.FeedPost, _pagePost }
            };

            // The whole post is handed to the confirmation popup, which sends it back to its
            // caller together with the confirmation flags.
            await PopupNavigationService.NavigateAsync(NavigationRoutes.PageRemovePostConfirmationPopup, navigationParameters);

            CanNavigate = true;
        }

        public async Task ReportPostAsync()
        {
            CanNavigate = false;

            var navigationParameters = new NavigationParameters
            {
                { NavigationParameterKeys.ReportTypeKey, AbuseReportType.PagePost },
                { NavigationParameterKeys.ReportId, _pagePost.PostId }
            };
            await PopupNavigationService.NavigateAsync(NavigationRoutes.ReportUser, navigationParameters);
            CanNavigate = true;
        }

        public async Task IgnorePageAsync()
        {
            CanNavigate = false;

            var navigationParameters = new NavigationParameters
            {
                { NavigationParameterKeys.FeedPost, _pagePost }
            };

            // The confirmation popup receives the whole post.
            await PopupNavigationService.NavigateAsync(NavigationRoutes.PostIgnorePageConfirmPopup, navigationParameters);

            CanNavigate = true;
        }

        private async Task ToggleCommenting()
        {
            CanNavigate = false;

            // Disable is the opposite of the current state: comments on (false) sends Disable =
            // true, and comments off sends false, which turns them back on.
            var request = new ToggleCommentingDto
            {
                PostId = _pagePost.PostId,
                CustomerId = _selectedCustomer.Id,
                Disable = !_areCommentsDisabled,
                ModeratorMode = _isModeratorMode
            };

            var result = await _pagePostService.TogglePagePostCommentingAsync(request);

            if (result.IsSuccess)
            {
                var navParams = new NavigationParameters();
                // On success the popup closes and gives the caller the new state, which is the
                // opposite of the state it was opened with.
                navParams.Add(NavigationParameterKeys.AreCommentsDisabled, !_areCommentsDisabled);
                await PopupNavigationService.GoBackAsync(navParams);
            }
            else
            {
                var errors = result.Errors;

                // On failure this popup stays open and the service errors are shown in an error
                // popup; ShouldNavigateBack = false is passed to it along with the messages.
                var navigationParameters = new NavigationParameters()
                {
                    { NavigationParameterKeys.Messages, errors },
                    { NavigationParameterKeys.ShouldNavigateBack, false }
                };

                await PopupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, navigationParameters);
            }

            CanNavigate = true;
        }

        private async Task GetSelectedCustomerAsync()
        {
            // IsBusy is true only while the customer request is in progress.
            IsBusy = true;
            _selectedCustomer = await _customerService.GetSelectedCustomerAsync();
            IsBusy = false;
        }

        protected async Task CopyTextAsync()
        {
            CanNavigate = false;
            var post = _pagePost as UserPagePostDto;
            // A post that is not a UserPagePostDto, or has a null body, copies an empty string
            // instead of null.
            var message = post?.Body ?? string.Empty;
            await Clipboard.SetTextAsync(message);
            // The popup closes once the text is on the clipboard, without passing anything back.
            await PopupNavigationService.GoBackAsync();
            CanNavigate = true;
        }
    }
}
