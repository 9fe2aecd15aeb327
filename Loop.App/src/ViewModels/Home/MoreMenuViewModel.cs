/*
 * Builds the more menu's state from three sources in turn: the profile summary from the admin info
 * provider, then the selected customer from the customer service, and then the roster menu from
 * the roster menu service. The customer's app features and cloud staff flags decide which entries
 * show. OnNavigatedTo runs LoadAsync on any arrival that is not a return, and on a return only
 * when NeedsRefresh or TrustChanged came back. RefreshAsync runs the same load while IsRefreshing
 * is set. The commands only navigate, and each is enabled only while CanNavigate holds.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Menu;
using Loop.Core.Roster.Services;
using Loop.Core.Social.MainMenu;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Home
{
    /// <summary>
    /// The home screen's more menu: the user's profile, the social sections, the roster entries the
    /// selected organisation's features allow (RosterMenu), cloud staff opt in or out, useful links,
    /// policies, reporting, settings and signing out. Loaded each time the menu is shown, and again
    /// when a screen returns with NeedsRefresh or TrustChanged.
    /// </summary>
    public class MoreMenuViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly IAdminInfoProvider _adminInfoProvider;
        private readonly IRosterMenuService _rosterMenuService;
        private readonly ICustomerService _customerService;
        private readonly IUserContext _userContext;

        private UserProfileSummary _userProfile;
        /// <summary>
        /// Starts as an empty menu so bindings have an object before the first load replaces it.
        /// </summary>
        private RosterMenu _rosterMenu = new RosterMenu();
        private bool _canViewSwaps;
        private bool _canViewPayPeriodConfirmation;
        private bool _canOptInCloudStaff;
        private bool _canOptOutCloudStaff;
        private IAsyncCommand _openMyProfileCommand;
        private IAsyncCommand<string> _openPopupCommand;
        private IAsyncCommand _cloudStaffOptInCommand;
        private IAsyncCommand _cloudStaffOptOutCommand;

        public MoreMenuViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            IAdminInfoProvider adminInfoProvider,
            IRosterMenuService rosterMenuService,
            ICustomerService customerService,
            IUserContext userContext)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _adminInfoProvider = adminInfoProvider;
            _rosterMenuService = rosterMenuService;
            _customerService = customerService;
            _userContext = userContext;
            // GetCancellationToken in LoadAsync looks up this entry by the same name, so the two
            // names must stay equal.
            CancellationTokenManager.AddCancellationToken(nameof(LoadAsync));
            Title = localizationService.Translate("More");
        }

        public UserProfileSummary UserProfile
        {
            get => _userProfile;
            set => SetProperty(ref _userProfile, value);
        }

        public RosterMenu RosterMenu
        {
            get => _rosterMenu;
            set => SetProperty(ref _rosterMenu, value);
        }

        public bool CanViewSwaps
        {
            get => _canViewSwaps;
            set => SetProperty(ref _canViewSwaps, value);
        }

        public bool CanViewPayPeriodConfirmation
        {
            get => _canViewPayPeriodConfirmation;
            set => SetProperty(ref _canViewPayPeriodConfirmation, value);
        }

        public bool CanOptInCloudStaff
        {
            get => _canOptInCloudStaff;
            set => SetProperty(ref _canOptInCloudStaff, value);
        }

        public bool CanOptOutCloudStaff
        {
            get => _canOptOutCloudStaff;
            set => SetProperty(ref _canOptOutCloudStaff, value);
        }

        public bool PagesEnabled => _userContext.PagesEnabled;

        /// <summary>
        /// Opens the profile of the current user by passing the user context's id; it re-evaluates
        /// its enabled state whenever CanNavigate changes.
        /// </summary>
        public IAsyncCommand OpenMyProfileCommand => _openMyProfileCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.UserProfile, new NavigationParameters { { NavigationParameterKeys.UserProfileId, _userContext.Id } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Opens the popup route given as the parameter (signing out, for one).
        /// </summary>
        public IAsyncCommand<string> OpenPopupCommand => _openPopupCommand ??= new AsyncCommand<string>(
            route => _popupNavigationService.NavigateAsync(route), _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Opting in pushes a page with CloudStaffMenuOptIn set, while opting out opens a popup
        /// with CloudStaffMenuOptOut set.
        /// </summary>
        public IAsyncCommand CloudStaffOptInCommand => _cloudStaffOptInCommand ??= new AsyncCommand(
            () => NavigateAsync(NavigationRoutes.CloudStaffOptIn, new NavigationParameters { { NavigationParameterKeys.CloudStaffMenuOptIn, true } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand CloudStaffOptOutCommand => _cloudStaffOptOutCommand ??= new AsyncCommand(
            () => _popupNavigationService.NavigateAsync(NavigationRoutes.CloudStaffOptOutPopup, new NavigationParameters { { NavigationParameterKeys.CloudStaffMenuOptOut, true } }),
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // A return reloads only when NeedsRefresh or TrustChanged came back, with any value,
            // since only the key is checked; every other navigation mode always reloads.
            if (parameters.GetNavigationMode() == NavigationMode.Back
                && !parameters.ContainsKey(NavigationParameterKeys.NeedsRefresh)
                && !parameters.ContainsKey(NavigationParameterKeys.TrustChanged))
            {
                return;
            }

            await LoadAsync();
        }

        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await LoadAsync();
            IsRefreshing = false;
        }

        private async Task LoadAsync()
        {
            IsBusy = true;
            var token = GetCancellationToken(nameof(LoadAsync));
            // The profile is set first, so it can show before the customer and roster menu finish
            // loading.
            UserProfile = await _adminInfoProvider.ProvideAsync(token);

            var customer = await _customerService.GetSelectedCustomerAsync();
            var features = customer?.AppFeatures;
            RosterMenu = await _rosterMenuService.GetRosterMenuAsync(customer, token);
            // Swaps need both the base rostering features and the CanSwapSwaps toggle; with no
            // selected customer, features is null and the flag is false.
            CanViewSwaps = features?.BaseRosteringFeaturesAvailable() == true && features.CanSwapSwaps?.IsEnabled == true;
            // The && short-circuits, so the pay period service is asked only when base rostering
            // features are available.
            CanViewPayPeriodConfirmation = features?.BaseRosteringFeaturesAvailable() == true
                && await _rosterMenuService.IsPayPeriodConfirmationFunctionEnabled(customer);

            // A non-null features implies a non-null customer, so the customer reads here and
            // below run only when a customer is selected.
            var cloudStaffAvailable = features?.Services_CloudStaff?.IsEnabled == true && customer.IsCloudStaffEligible;
            // Opt in and opt out split on IsOptedIn, so at most one is true: with the service
            // enabled and the customer eligible, a customer not opted in gets opt in when CanOptIn
            // allows, and the same customer opted in gets opt out only.
            CanOptInCloudStaff = cloudStaffAvailable && !customer.IsOptedIn && features.CanOptIn();
            CanOptOutCloudStaff = cloudStaffAvailable && customer.IsOptedIn;
            IsBusy = false;
        }
    }
}
