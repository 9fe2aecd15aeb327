using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;
using Xamarin.Essentials;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Signs the user out: ends the session at the sign-in server (unless forced, as when the
    /// session can no longer be refreshed), forgets the user and their data, and opens the sign-in
    /// screen.
    /// </summary>
    public class LogoutHandler : ILogoutHandler
    {
        private readonly IAuthenticationService _authenticationService;
        private readonly IUserContext _userContext;
        private readonly IStorageDumpService _storageDumpService;
        private readonly INavigationService _navigationService;

        public LogoutHandler(IAuthenticationService authenticationService,
            IUserContext userContext,
            IStorageDumpService storageDumpService,
            INavigationService navigationService)
        {
            _authenticationService = authenticationService;
            _userContext = userContext;
            _storageDumpService = storageDumpService;
            _navigationService = navigationService;
        }

        public async Task LogoutAsync()
        {
            await _authenticationService.LogoutAsync();
            await ForceLogoutAsync();
        }

        public async Task ForceLogoutAsync()
        {
            _userContext.Clear();
            await _storageDumpService.ClearStorageAsync();
            await MainThread.InvokeOnMainThreadAsync(() => _navigationService.NavigateAsync(NavigationRoutes.ResetSignedOutRoute));
        }
    }
}
