using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.App.Services.Notifications;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Users;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Ends a sign-in: opens the home screen (and the push notification's target, if the app was
    /// opened from one), or the home screen of a user not connected to an organisation.
    /// </summary>
    public class LoginHandler : ILoginHandler
    {
        private readonly INavigationService _navigationService;
        private readonly INotificationNavigator _notificationNavigator;
        private readonly IUserContext _userContext;

        public LoginHandler(INavigationService navigationService,
            INotificationNavigator notificationNavigator,
            IUserContext userContext)
        {
            _navigationService = navigationService;
            _notificationNavigator = notificationNavigator;
            _userContext = userContext;
        }

        public async Task LoginAsync(object notification = null)
        {
            _userContext.LoggedIn = true;
            await _notificationNavigator.NavigateToHome(notification as IPushNotification);
        }

        public async Task LoginUnconnectedAsync()
        {
            _userContext.UnconnectedLoggedIn = true;
            await _navigationService.NavigateAsync(NavigationRoutes.ResetUnconnectedSignedInRoute);
        }
    }
}
