/*
 * Works out, from the author, admin and moderator flags passed in, which options a group post
 * offers. It carries out the chosen option. Edit, remove and report open further popups. Toggling
 * comments calls the group posts service and closes with the new state. Copying puts the post body
 * on the clipboard. When the removal confirmation comes back, its answer is passed on as this
 * popup closes.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Groups;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Posts.Groups;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.ViewModels.Groups.Popups
{
    /// <summary>
    /// The options on a group post: its author edits it; its author, a group admin or a moderator
    /// removes it (once confirmed, for the newsfeed below to do); anyone else reports it; an admin or
    /// a moderator turns its comments off or on; its text may be copied.
    /// </summary>
    public class GroupPostOptionsPopupViewModel : BasePopupViewModel
    {
        /// <summary>
        /// Holds the passed post cast to GroupPostDto, and becomes null when the post is of another
        /// type. Edit, report, copy and toggle all read from it.
        /// </summary>
        private GroupPostDto _post;
        private bool _isModeratorMode;
        private bool _areCommentsDisabled;
        private bool _showEditOption;
        private bool _showRemoveOption;
        private bool _showReportOption;
        private bool _canToggleComments;
        private IAsyncCommand _editPostCommand;
        private IAsyncCommand _removePostCommand;
        private IAsyncCommand _reportPostCommand;
        private IAsyncCommand _toggleCommentingCommand;
        private IAsyncCommand _copyTextCommand;
        private readonly IGroupPostsService _groupPostsService;
        private readonly ICustomerService _customerService;

        public GroupPostOptionsPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService,
            IGroupPostsService groupPostsService,
            ICustomerService customerService)
            : base(popupNavigationService, localizationService)
        {
            _groupPostsService = groupPostsService;
            _customerService = customerService;
        }

        public bool ShowEditOption { get => _showEditOption; set => SetProperty(ref _showEditOption, value); }

        public bool ShowRemoveOption { get => _showRemoveOption; set => SetProperty(ref _showRemoveOption, value); }

        public bool ShowReportOption { get => _showReportOption; set => SetProperty(ref _showReportOption, value); }

        /// <summary>
        /// The two comment options are never both true. Both are false when toggling is not
        /// allowed. Otherwise the current state picks exactly one: when comments are already
        /// disabled, only Enable shows.
        /// </summary>
        public bool CanDisablePostCommentsOption => _canToggleComments && !_areCommentsDisabled;

        public bool CanEnablePostCommentsOption => _canToggleComments && _areCommentsDisabled;

        public IAsyncCommand EditPostCommand => _editPostCommand ??= new AsyncCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.CreatePost, new NavigationParameters
            {
                { NavigationParameterKeys.PostId, _post.PostId },
                { NavigationParameterKeys.PostBody, _post.Body }
            }), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand RemovePostCommand => _removePostCommand ??= new AsyncCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.RemoveGroupPostConfirmPopup),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand ReportPostCommand => _reportPostCommand ??= new AsyncCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.ReportUser, new NavigationParameters
            {
                { NavigationParameterKeys.ReportTypeKey, AbuseReportType.GroupPost },
                { NavigationParameterKeys.ReportId, _post.PostId }
            }), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand ToggleCommentingCommand => _toggleCommentingCommand ??= new AsyncCommand(
            ToggleCommentingAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand CopyTextCommand => _copyTextCommand ??= new AsyncCommand(
            async () =>
            {
                // The body is copied first, then the popup closes with no parameters.
                await Clipboard.SetTextAsync(_post.Body);
                await CloseAsync(null);
            }, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // A return from a child popup skips re-reading the parameters. Only a removal
            // confirmation closes this popup; a return from reporting or editing leaves it open.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                // The removal was confirmed: the newsfeed below removes the post.
                if (parameters.ContainsKey(NavigationParameterKeys.RemoveGroupPost))
                {
                    // The confirmation's parameters are forwarded unchanged, so RemoveGroupPost
                    // and Confirmed reach the page below.
                    await CloseAsync(parameters);
                }

                return;
            }

            _post = parameters.GetValue<IFeedPost>(NavigationParameterKeys.FeedPost) as GroupPostDto;
            _isModeratorMode = parameters.GetValue<bool>(NavigationParameterKeys.IsModeratorMode);
            _areCommentsDisabled = parameters.GetValue<bool>(NavigationParameterKeys.AreCommentsDisabled);
            var isAuthor = parameters.GetValue<bool>(NavigationParameterKeys.IsAuthor);
            var isAdmin = parameters.GetValue<bool>(NavigationParameterKeys.IsAdmin);

            // For example, a moderator who is not the author can remove, report and toggle
            // comments but cannot edit. An author in moderator mode loses the edit option, but can
            // still remove and can toggle comments.
            ShowEditOption = isAuthor && !_isModeratorMode;
            ShowRemoveOption = isAuthor || isAdmin || _isModeratorMode;
            ShowReportOption = !isAuthor;
            _canToggleComments = isAdmin || _isModeratorMode;
            // The two comment options are computed from fields, not set through SetProperty, so
            // their change must be raised here by hand.
            RaisePropertyChanged(nameof(CanDisablePostCommentsOption));
            RaisePropertyChanged(nameof(CanEnablePostCommentsOption));
        }

        /// <summary>
        /// Success closes the popup, telling the newsfeed the post's comments changed; a failure
        /// shows its errors.
        /// </summary>
        private async Task ToggleCommentingAsync()
        {
            // Every command's can-execute observes CanNavigate, so all options are disabled while
            // the request runs.
            CanNavigate = false;
            var customer = await _customerService.GetSelectedCustomerAsync();
            // A missing selected customer sends 0 as the customer id. Disable is the inverse of
            // the current state, so disabled comments are switched back on.
            var result = await _groupPostsService.ToggleGroupPostCommentingAsync(new ToggleCommentingDto
            {
                PostId = _post.PostId,
                CustomerId = customer?.Id ?? 0,
                Disable = !_areCommentsDisabled,
                ModeratorMode = _isModeratorMode
            });
            // CanNavigate is restored before the outcome is checked, so both success and failure
            // re-enable the options.
            CanNavigate = true;

            if (result.IsSuccess)
            {
                // The caller gets the new state, which is the inverse of the one this popup was
                // opened with.
                await CloseAsync(new NavigationParameters { { NavigationParameterKeys.AreCommentsDisabled, !_areCommentsDisabled } });
                return;
            }

            // On failure the popup stays open under the error popup.
            await PopupNavigationService.ShowErrorsAsync(result.Errors);
        }
    }
}
