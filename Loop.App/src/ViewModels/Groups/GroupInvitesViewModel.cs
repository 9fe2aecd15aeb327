/*
 * Lists the groups the user is invited to, page by page, and answers each invitation.
 * GetItemsAsync asks the group service for groups whose membership status is Invited and appends
 * them to Invites, or puts them in its place on refresh. AnswerInviteAsync accepts or rejects one
 * invitation, and only on success removes it and sets _needsRefresh. NavigateBackAsync hands
 * _needsRefresh to the previous page. Each operation has its own cancellation token, registered in
 * the constructor and looked up by method name.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Common.Enums;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Groups;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups
{
    /// <summary>
    /// The user's group invitations: accepting one opens the group's newsfeed, declining drops it.
    /// Either way the groups below reload when this screen is left.
    /// </summary>
    public class GroupInvitesViewModel : BaseCollectionViewModel
    {
        /// <summary>
        /// Set after any successful answer and never cleared, so once true every later back
        /// navigation asks for a reload.
        /// </summary>
        private bool _needsRefresh;
        private ObservableRangeCollection<ApiGroup> _invites = new ObservableRangeCollection<ApiGroup>();
        private IAsyncCommand<ApiGroup> _acceptInviteCommand;
        private IAsyncCommand<ApiGroup> _rejectInviteCommand;
        private readonly IGroupService _groupService;
        private readonly IPopupNavigationService _popupNavigationService;

        public GroupInvitesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IGroupService groupService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _groupService = groupService;
            _popupNavigationService = popupNavigationService;
            // The keys are the method names; each GetCancellationToken(nameof(...)) call below
            // must use one of these names.
            CancellationTokenManager.AddCancellationTokens(nameof(GetItemsAsync), nameof(AnswerInviteAsync));
        }

        public ObservableRangeCollection<ApiGroup> Invites
        {
            get => _invites;
            set => SetProperty(ref _invites, value);
        }

        /// <summary>
        /// Both commands are disabled while IsBusy is true, so an accept and a reject cannot
        /// overlap; ObservesProperty re-evaluates that whenever IsBusy changes.
        /// </summary>
        public IAsyncCommand<ApiGroup> AcceptInviteCommand => _acceptInviteCommand ??= new AsyncCommand<ApiGroup>(
            group => AnswerInviteAsync(group, true), _ => !IsBusy).ObservesProperty(() => IsBusy);

        public IAsyncCommand<ApiGroup> RejectInviteCommand => _rejectInviteCommand ??= new AsyncCommand<ApiGroup>(
            group => AnswerInviteAsync(group, false), _ => !IsBusy).ObservesProperty(() => IsBusy);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only a fresh navigation loads the list; coming back from a pushed page, such as the
            // group newsfeed, keeps the current items.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await GetItemsAsync();
            }
        }

        /// <summary>
        /// Any parameters passed in are ignored; the previous page always receives RefreshMyGroups
        /// with the current _needsRefresh value.
        /// </summary>
        public override Task NavigateBackAsync(INavigationParameters parameters = null) =>
            base.NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.RefreshMyGroups, _needsRefresh } });

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            var result = await _groupService.GetGroupsAsync(new[] { GroupMembershipStatus.Invited }, NumberOfItemsToSkip, NumberOfItemsToFetch,
                string.Empty, GetCancellationToken(nameof(GetItemsAsync)));
            // A failed call or null data leaves Invites as it was, but the paging index and
            // IsEmpty below are still recomputed.
            if (result.IsSuccess && result.Data != null)
            {
                if (refresh)
                {
                    Invites.ReplaceRange(result.Data);
                }
                else
                {
                    Invites.AddRange(result.Data);
                }

                SetRemainingItemsThreshold(result.Data);
            }

            // The groups API pages by page index, as the other group lists do.
            NumberOfItemsToSkip = Invites.Count / NumberOfItemsToFetch;
            IsEmpty = !Invites.Any();
            IsBusy = false;
        }

        private async Task AnswerInviteAsync(ApiGroup group, bool accept)
        {
            IsBusy = true;
            var token = GetCancellationToken(nameof(AnswerInviteAsync));
            // The cast gives the conditional expression one type for both awaited results, so
            // IsSuccess and Errors can be read the same way.
            var result = accept
                ? (ISolveZoStatusResult)await _groupService.AcceptGroupInviteAsync(group.Id, token)
                : await _groupService.RejectGroupInviteAsync(group.Id, token);
            // IsBusy is cleared before the outcome is checked, so the commands come back even when
            // the error popup is shown.
            IsBusy = false;

            if (!result.IsSuccess)
            {
                await _popupNavigationService.ShowErrorsAsync(result.Errors);
                return;
            }

            _needsRefresh = true;
            // Removes the same ApiGroup instance that the command passed in, so no reload is
            // needed to update the list.
            Invites.Remove(group);
            IsEmpty = !Invites.Any();
            if (accept)
            {
                // RefreshMyGroups true makes the newsfeed set its own refresh flag, so the groups
                // reload again when the user backs out of it.
                await NavigateAsync(NavigationRoutes.GroupNewsfeed, new NavigationParameters
                {
                    { NavigationParameterKeys.SelectedGroupId, group.Id },
                    { NavigationParameterKeys.RefreshMyGroups, true }
                });
            }
        }
    }
}
