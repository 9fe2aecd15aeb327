using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.Groups;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.AdminPanel;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls
{
    /// <summary>
    /// The people of one organisation that an admin screen lists (its controllers, moderators,
    /// people to block or blocked people). A person's options popup closes with the action's key
    /// and the person; the action is then sent and the person leaves the list.
    /// </summary>
    public abstract class AdminPanelUsersViewModel : BaseCollectionViewModel
    {
        private ObservableRangeCollection<UserProfileSummary> _users = new ObservableRangeCollection<UserProfileSummary>();
        private IAsyncCommand<UserProfileSummary> _showOptionsCommand;

        protected AdminPanelUsersViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IAdminPanelService adminPanelService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            AdminPanelService = adminPanelService;
            PopupNavigationService = popupNavigationService;
            CancellationTokenManager.AddCancellationTokens(nameof(GetItemsAsync), nameof(ApplyActionAsync));
        }

        protected IAdminPanelService AdminPanelService { get; }

        protected IPopupNavigationService PopupNavigationService { get; }

        /// <summary>
        /// The organisation whose people are listed.
        /// </summary>
        protected int CustomerId { get; private set; }

        protected ObservableRangeCollection<UserProfileSummary> Users
        {
            get => _users;
            set => SetProperty(ref _users, value);
        }

        /// <summary>
        /// Which people the server lists.
        /// </summary>
        protected abstract UserSearchOptions SearchOptions { get; }

        /// <summary>
        /// The popup offering the action on one person.
        /// </summary>
        protected abstract string OptionsPopupRoute { get; }

        /// <summary>
        /// The navigation key under which the popup hands back the person to act on.
        /// </summary>
        protected abstract string ActionKey { get; }

        protected abstract Task<CommandResult<CommandResponse>> SendActionAsync(int userId, CancellationToken cancellationToken);

        protected IAsyncCommand<UserProfileSummary> ShowOptionsCommand => _showOptionsCommand ??= new AsyncCommand<UserProfileSummary>(
            ShowOptionsAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                CustomerId = parameters.GetValue<int>(NavigationParameterKeys.Id);
                await GetItemsAsync();
                return;
            }

            if (parameters.TryGetValue(ActionKey, out UserProfileSummary user) && user != null)
            {
                await ApplyActionAsync(user);
            }

            if (parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool needsRefresh) && needsRefresh)
            {
                await RefreshAsync();
            }
        }

        public override async Task SearchItemsAsync(string text)
        {
            // The results of a new term replace the list rather than follow it.
            Users.Clear();
            await base.SearchItemsAsync(text);
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            var options = SearchOptions;
            options.Take = NumberOfItemsToFetch;
            var result = await AdminPanelService.GetUsers(CustomerId, options, NumberOfItemsToSkip, SearchTerm,
                GetCancellationToken(nameof(GetItemsAsync)));
            if (result.IsSuccess && result.Data?.Items != null)
            {
                if (refresh)
                {
                    Users.ReplaceRange(result.Data.Items);
                }
                else
                {
                    Users.AddRange(result.Data.Items);
                }

                SetRemainingItemsThreshold(result.Data.Items);
            }

            // The skip is an item offset: with 20 people loaded, the next request skips 20.
            NumberOfItemsToSkip = Users.Count;
            IsEmpty = !Users.Any();
            IsBusy = false;
        }

        private async Task ShowOptionsAsync(UserProfileSummary user)
        {
            CanNavigate = false;
            await PopupNavigationService.NavigateAsync(OptionsPopupRoute, new NavigationParameters
            {
                { NavigationParameterKeys.UserProfile, user }
            });
            CanNavigate = true;
        }

        private async Task ApplyActionAsync(UserProfileSummary user)
        {
            IsBusy = true;
            var result = await SendActionAsync(user.Id, GetCancellationToken(nameof(ApplyActionAsync)));
            IsBusy = false;

            if (result.IsSuccess && result.Data?.IsSuccess == true)
            {
                Users.Remove(Users.FirstOrDefault(x => x.Id == user.Id));
                NumberOfItemsToSkip = Users.Count;
                IsEmpty = !Users.Any();
                return;
            }

            var errors = result.Data?.Errors?.ToList();
            await PopupNavigationService.ShowErrorsAsync(errors != null && errors.Any() ? errors : result.Errors);
        }
    }
}
