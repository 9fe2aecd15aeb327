/*
 * Decides where the app goes after startup authentication, once the navigation service reports a
 * main page. Navigation parameters pick one of two paths. A new session syncs app features,
 * records a login event, and then opens either the cloud staff opt-in page or the login handler.
 * An existing session first clears storage when no customers are stored, refreshes an expired
 * access token, and then chooses between login, unconnected login and logout based on the user
 * context. Both paths start a full sync without awaiting it, and each uses a cancellation token
 * registered in the constructor under its own method name.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Exceptions;
using Loop.Core.Authentication;
using Loop.Core.Customers;
using Loop.Core.Users;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Services;
using Microsoft.AppCenter.Crashes;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Loop.App.ViewModels.Authentication
{
    public class AuthenticationLoadingViewModel : BaseViewModel
    {
        public AuthenticationLoadingViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ILoginHandler loginHandler,
            ILogoutHandler logoutHandler,
            ISynchronizationService synchronizationService,
            IUserContext userContext,
            IDeviceService deviceService,
            ICustomerService customerService,
            ICustomerStorage customerStorage,
            IStorageDumpService storageDumpService,
            IAppEventAnalytics appEventAnalytics, 
            IAuthenticationService authenticationService) : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _loginHandler = loginHandler;
            _logoutHandler = logoutHandler;
            _synchronizationService = synchronizationService;
            _userContext = userContext;
            _deviceService = deviceService;
            _customerService = customerService;
            _customerStorage = customerStorage;
            _storageDumpService = storageDumpService;
            _appEventAnalytics = appEventAnalytics;
            _authenticationService = authenticationService;

            // Starts busy so the page shows its loading state while one of the session paths runs.
            IsBusy = true;
            // Registers one token per session path, keyed by method name, so
            // GetCancellationToken(nameof(...)) inside each path finds its own token.
            CancellationTokenManager.AddCancellationTokens(
                nameof(InitializeNewSessionAsync),
                nameof(InitializeExistingSessionAsync));
        }

        /// <summary>
        /// Because this is async void, the caller cannot observe when the awaited session path
        /// finishes or whether it fails.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            _deviceService.SetDefaultWindowBackgroundAsync().SafeFireAndForget();

            parameters.TryGetValue(NavigationParameterKeys.Notification, out _notification);
            // When the IsNewSession key is absent the bool comes back false, which sends the page
            // down the existing-session path.
            parameters.TryGetValue(NavigationParameterKeys.IsNewSession, out bool isNewSession);

            if (isNewSession)
            {
                await InitializeNewSessionAsync();
            }
            else
            {
                await InitializeExistingSessionAsync();
            }
        }

        private async Task InitializeNewSessionAsync()
        {
            // Waits until a main page exists so later navigation has a stack to act on;
            // EnsureNavigationStackConstructedAsync gives up after 5000 ms.
            await EnsureNavigationStackConstructedAsync();

            // Do not wait for the sync operation to complete
            _synchronizationService.SyncAll().SafeFireAndForget();

            // Awaited, so the feature sync finishes or throws before the login event is tracked
            // and the opt-in check runs.
            await _synchronizationService.SyncAppFeatures(GetCancellationToken(nameof(InitializeNewSessionAsync)));

            _appEventAnalytics.TrackLoginEvent(true);

            // A customer who can still opt in goes to the opt-in page with the notification;
            // otherwise the login handler receives the notification.
            if (await CloudStaffOptIn())
            {
                await NavigateToCloudStaffOptIn();
            }
            else
            {
                await _loginHandler.LoginAsync(_notification);
            }
        }

        private async Task InitializeExistingSessionAsync()
        {
            await EnsureNavigationStackConstructedAsync();

            // Runs before the token checks, so storage is cleared when no customers are stored and
            // the user is not logged in unconnected.
            await EnsureConnectedToOrganization();

            if (VersionTracking.IsFirstLaunchForCurrentVersion)
            {
                // We need to pull down all features so that we can track which new features the user has not seen yet
                await _synchronizationService.SyncAppFeatures(GetCancellationToken(nameof(InitializeExistingSessionAsync)));
            }

            // There are three outcomes: logged in with tokens continues to login or opt-in,
            // unconnected login goes to LoginUnconnectedAsync, and anything else logs out.
            if (_userContext.LoggedIn && await _authenticationService.HasAuthorizationTokens())
            {
                try
                {
                    // If the access token has expired, we must refresh manually as a background sync operation
                    // will not return a custom exception to log the user out (expired refresh token)
                    if (await _authenticationService.HasAccessTokenExpired())
                    {
                        // The refresh runs on the thread pool, and ConfigureAwait(false) lets the
                        // rest of this method continue off the UI thread.
                        await Task.Run(async () => await _authenticationService.RefreshTokenIfRequiredAsync()).ConfigureAwait(false);
                    }

                    // Started after any refresh above has completed, so the sync begins with a
                    // refreshed token when one was needed.
                    _synchronizationService.SyncAll().SafeFireAndForget();

                    if (await CloudStaffOptIn())
                    {
                        // Navigation is posted to the main thread because the earlier awaits may
                        // have resumed on a pool thread. The post is not awaited, so this method
                        // returns before the opt-in page opens.
                        Device.BeginInvokeOnMainThread(async () => await NavigateToCloudStaffOptIn());
                    }
                    else
                    {
                        await _loginHandler.LoginAsync(_notification);
                    }
                }
                catch (InvalidAuthTokenException ex)
                {
                    // A rejected token during refresh or login is written to the console, reported
                    // to App Center Crashes, and ends in a forced logout.
                    Console.WriteLine($"Exception encountered while try to reauthenticat: {ex}");
                    Crashes.TrackError(ex);

                    await _logoutHandler.ForceLogoutAsync();
                }
                catch(Exception ex)
                {
                    // Any other failure is only logged and reported; no navigation is started
                    // here.
                    Console.WriteLine($"Exception encountered while navigating through the authentication pages: {ex}");
                    Crashes.TrackError(ex);
                }
            }
            else if (_userContext.UnconnectedLoggedIn)
            {
                await _loginHandler.LoginUnconnectedAsync();
            }
            else
            {
                await _logoutHandler.LogoutAsync();
            }
        }

        /// <summary>
        /// Returns true only when a selected customer exists, its features allow opt-in, it is
        /// cloud staff eligible and it has not opted in yet. For example, eligible with CanOptIn
        /// true and IsOptedIn false gives true, while IsOptedIn true gives false.
        /// </summary>
        private async Task<bool> CloudStaffOptIn()
        {
            // Fetched on the thread pool; with ConfigureAwait(false), callers may resume off the
            // UI thread.
            var memberCustomer = await Task.Run(async () => await _customerService.GetSelectedCustomerAsync()).ConfigureAwait(false);

            if (memberCustomer?.AppFeatures?.CanOptIn() == true && memberCustomer.IsCloudStaffEligible)
            {
                return !memberCustomer.IsOptedIn;
            }

            return false;
        }

        private async Task NavigateToCloudStaffOptIn()
        {
            await NavigationService.NavigateAsync(NavigationRoutes.CloudStaffOptIn, new NavigationParameters
            {
                {NavigationParameterKeys.Notification, _notification}
            });
        }

        private async Task EnsureConnectedToOrganization()
        {
            // prevent navigation issues if we have been logged out at startup, but not due to a consecutive login 
            var customers = (await _customerStorage.GetCustomersAsync().ConfigureAwait(false))?.ToList();

            // A null or empty customer list clears storage, unless the user is logged in
            // unconnected, in which case stored data is left alone.
            if (customers == null || !customers.Any())
            {
                if (!_userContext.UnconnectedLoggedIn)
                {
                    await _storageDumpService.ClearStorageAsync().ConfigureAwait(false);
                }
            }
        }

        private async Task EnsureNavigationStackConstructedAsync()
        {
            using var cts = new CancellationTokenSource();
            // The source cancels after 5000 ms, so polling every 50 ms allows about 100 checks.
            // When it fires, Task.Delay throws TaskCanceledException, which propagates out of the
            // calling session path.
            cts.CancelAfter(5000);

            while (!NavigationService.HasMainPage())
            {
                // configure await causes a context switch which yields enough time for the
                // main thread to refresh and create our newly created main page
                await Task.Delay(50, cts.Token).ConfigureAwait(false);
            }
        }

        #region Fields

        /// <summary>
        /// Set from navigation parameters and passed on to the login handler or the opt-in page; it
        /// is null when no notification was supplied.
        /// </summary>
        private IPushNotification _notification;
        private readonly ILoginHandler _loginHandler;
        private readonly ILogoutHandler _logoutHandler;
        private readonly ISynchronizationService _synchronizationService;
        private readonly IUserContext _userContext;
        private readonly IDeviceService _deviceService;
        private readonly ICustomerService _customerService;
        private readonly ICustomerStorage _customerStorage;
        private readonly IStorageDumpService _storageDumpService;
        private readonly IAppEventAnalytics _appEventAnalytics;
        private readonly IAuthenticationService _authenticationService;

        #endregion
    }
}
