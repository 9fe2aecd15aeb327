/*
 * Builds the pages screen as a list of sections. Each load fetches the user's admin profile, the
 * selected customer's page-creation flag, and the first batch each of owned and liked pages, one
 * after another. Only sections that have pages are kept in PagesContent. Loading happens on a new
 * navigation, on a return with RefreshMyPages set to true (shown through IsBusy), and on
 * pull-to-refresh (shown through IsRefreshing). All of these share one cancellation token. Every
 * command waits on CanNavigate; creating a page also needs CanCreatePage. The options popup opens
 * only for a moderator, and receives the loaded profile.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.MainMenu;
using Loop.Core.Social.Pages;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages
{
    /// <summary>
    /// The pages screen: the pages the user owns and those they follow, the suggested pages, a new
    /// page (where the organisation allows it), and the moderator's options.
    /// </summary>
    public class PagesViewModel : BaseViewModel
    {
        private bool _canCreatePage;
        private UserProfileSummary _userProfile;
        /// <summary>
        /// The sections bound to the screen; they are replaced as a whole on each load rather than
        /// rebuilt as a new collection.
        /// </summary>
        private ObservableRangeCollection<PagesGroup> _pagesContent = new ObservableRangeCollection<PagesGroup>();
        private IAsyncCommand<UserPageSummary> _selectPageCommand;
        private IAsyncCommand<PagesGroup> _showAllPagesCommand;
        private IAsyncCommand _showSuggestedPagesCommand;
        private IAsyncCommand _createNewPageCommand;
        private IAsyncCommand _showMoreOptionsCommand;
        private readonly IPagesService _pagesService;
        private readonly ICustomerService _customerService;
        private readonly IAdminInfoProvider _adminInfoProvider;
        private readonly IPopupNavigationService _popupNavigationService;

        public PagesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPagesService pagesService,
            ICustomerService customerService,
            IAdminInfoProvider adminInfoProvider,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _pagesService = pagesService;
            _customerService = customerService;
            _adminInfoProvider = adminInfoProvider;
            _popupNavigationService = popupNavigationService;
            // Registers the token that LoadPagesAsync fetches by the same name; the profile and
            // both page requests share it.
            CancellationTokenManager.AddCancellationToken(nameof(LoadPagesAsync));
        }

        public ObservableRangeCollection<PagesGroup> PagesContent
        {
            get => _pagesContent;
            set => SetProperty(ref _pagesContent, value);
        }

        /// <summary>
        /// The user as an admin: whether they moderate, and which organisations.
        /// </summary>
        public UserProfileSummary UserProfile
        {
            get => _userProfile;
            set => SetProperty(ref _userProfile, value);
        }

        public bool CanCreatePage
        {
            get => _canCreatePage;
            set => SetProperty(ref _canCreatePage, value);
        }

        /// <summary>
        /// Opens the chosen page's newsfeed with only its id.
        /// </summary>
        public IAsyncCommand<UserPageSummary> SelectPageCommand => _selectPageCommand ??= new AsyncCommand<UserPageSummary>(
            async page => { await NavigateAsync(NavigationRoutes.PageNewsfeed, new NavigationParameters { { NavigationParameterKeys.SelectedPageId, page.Id } }); },
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Uses the route stored on the section, which is set only for the owned-pages section.
        /// </summary>
        public IAsyncCommand<PagesGroup> ShowAllPagesCommand => _showAllPagesCommand ??= new AsyncCommand<PagesGroup>(
            async group => { await NavigateAsync(group.AllPagesRoute); },
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand ShowSuggestedPagesCommand => _showSuggestedPagesCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.SuggestedPages); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// The organisations the page is for are picked first.
        /// </summary>
        public IAsyncCommand CreateNewPageCommand => _createNewPageCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.SelectTrust, new NavigationParameters { { NavigationParameterKeys.NextPageToNavigateTo, NavigationRoutes.CreateNewPage } }); },
            () => CanNavigate && CanCreatePage).ObservesProperty(() => CanNavigate).ObservesProperty(() => CanCreatePage);

        /// <summary>
        /// Only a moderator has options here (the icon is faded for others).
        /// </summary>
        public IAsyncCommand ShowMoreOptionsCommand => _showMoreOptionsCommand ??= new AsyncCommand(
            ShowMoreOptionsAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // A first visit and an explicit refresh request both reload the whole screen; any
            // other return keeps the loaded sections.
            if (parameters.GetNavigationMode() == NavigationMode.New
                || (parameters.TryGetValue(NavigationParameterKeys.RefreshMyPages, out bool refresh) && refresh))
            {
                IsBusy = true;
                await LoadPagesAsync();
                IsBusy = false;
            }
        }

        /// <summary>
        /// Pull-to-refresh runs the same load but drives the refresh indicator instead of the busy
        /// one.
        /// </summary>
        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await LoadPagesAsync();
            IsRefreshing = false;
        }

        private async Task LoadPagesAsync()
        {
            var token = GetCancellationToken(nameof(LoadPagesAsync));
            // The profile is kept on the view model because ShowMoreOptionsAsync both checks it
            // and passes it to the popup.
            UserProfile = await _adminInfoProvider.ProvideAsync(token);
            var customer = await _customerService.GetSelectedCustomerAsync();
            // A missing customer, feature set or feature counts as not allowed, so the create
            // command stays disabled.
            CanCreatePage = customer?.AppFeatures?.Loop_CanCreatePage?.IsEnabled == true;

            // Both sections ask for the first batch (skip 0) of the same size. Only the owned
            // section gets a route, so only it has HasAllPages set to true.
            var owned = await _pagesService.GetOwnedPagesAsync(0, OwnedPagesProvider.NumberOfPagesToFetch, PageCategory.Default, token);
            var liked = await _pagesService.GetLikedPagesAsync(0, OwnedPagesProvider.NumberOfPagesToFetch, PageCategory.Default, token);
            // A failed or empty response becomes an empty section rather than a null one, so the
            // filter below can drop it.
            var groups = new[]
            {
                new PagesGroup(LocalizationService.Translate("MyPages"), owned.Data?.UserPages ?? Enumerable.Empty<UserPageSummary>(),
                    NavigationRoutes.MyPages),
                new PagesGroup(LocalizationService.Translate("LikedPages"), liked.Data?.UserPages ?? Enumerable.Empty<UserPageSummary>(), null)
            };
            // Sections without pages are not shown. For example, with no owned pages and three
            // liked ones, only the liked section appears.
            PagesContent.ReplaceRange(groups.Where(x => x.Any()));
        }

        private async Task ShowMoreOptionsAsync()
        {
            // Nothing opens when the profile has not loaded yet (null) or when the user is not a
            // moderator.
            if (UserProfile?.IsModerator != true)
            {
                return;
            }

            // Navigation is turned off while the popup is open, so the command and the others
            // bound to CanNavigate can't run twice. It is turned back on once the popup call
            // returns.
            CanNavigate = false;
            await _popupNavigationService.NavigateAsync(NavigationRoutes.PageOptionsPopup, new NavigationParameters
            {
                { NavigationParameterKeys.UserAdminInfo, UserProfile }
            });
            CanNavigate = true;
        }
    }
}
