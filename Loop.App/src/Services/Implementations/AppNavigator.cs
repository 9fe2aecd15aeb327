using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.App.Utilities;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Chooses the first screen from the stored user: a blocked user sees why, a signed-out user
    /// signs in, a signed-in user whose email is not verified yet is asked to verify it, and a
    /// signed-in user (connected to an organisation or not) goes through the loading screen, which
    /// restores the session and then opens the home screen and the push notification's target.
    /// </summary>
    public class AppNavigator : IAppNavigator
    {
        private readonly INavigationService _navigationService;
        private readonly IUserContext _userContext;

        public AppNavigator(INavigationService navigationService, IUserContext userContext)
        {
            _navigationService = navigationService;
            _userContext = userContext;
        }

        public async Task NavigateFromAppStart(IPushNotification pushNotification)
        {
            if (_userContext.Blocked)
            {
                await _navigationService.NavigateAsync($"/{NavigationRoutes.Navigation}/{NavigationRoutes.BlockedUser}");
            }
            else if (_userContext.LoggedOut)
            {
                await _navigationService.NavigateAsync(NavigationRoutes.ResetSignedOutRoute);
            }
            else if (_userContext.LoggedIn && !_userContext.IsAccountVerified)
            {
                await _navigationService.NavigateAsync($"/{NavigationRoutes.Navigation}/{NavigationRoutes.EmailVerification}");
            }
            else
            {
                await _navigationService.NavigateAsync($"/{NavigationRoutes.Navigation}/{NavigationRoutes.AuthenticationLoading}", new NavigationParameters
                {
                    { NavigationParameterKeys.IsNewSession, false },
                    { NavigationParameterKeys.Notification, pushNotification }
                });
            }
        }
    }
}
