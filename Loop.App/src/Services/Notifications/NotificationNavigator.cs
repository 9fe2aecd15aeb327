/*
 * Resets navigation to the signed-in route first. Only if that succeeds is the push notification
 * mapped to a model and handed to the notification handler. The reset's result is returned
 * whatever the handler does afterwards.
 */
using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.App.Utilities;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Services.Notifications
{
    /// <summary>
    /// Opens the home screen, and then what a push notification is about, when there is one.
    /// </summary>
    public class NotificationNavigator : INotificationNavigator
    {
        private readonly INavigationService _navigationService;
        private readonly INotificationModelMapper _notificationModelMapper;
        private readonly INotificationHandler _notificationHandler;

        public NotificationNavigator(INavigationService navigationService, INotificationModelMapper notificationModelMapper, INotificationHandler notificationHandler)
        {
            _navigationService = navigationService;
            _notificationModelMapper = notificationModelMapper;
            _notificationHandler = notificationHandler;
        }

        public async Task<INavigationResult> NavigateToHome(IPushNotification pushNotification)
        {
            var result = await _navigationService.NavigateAsync(NavigationRoutes.ResetSignedInRoute);

            // With no push notification the call is just the reset. A failed reset leaves the
            // notification unopened.
            if (result.Success && pushNotification != null)
            {
                await Navigate(pushNotification);
            }

            return result;
        }

        /// <summary>
        /// Called on its own, this opens the notification from the current page, without any reset.
        /// </summary>
        public async Task Navigate(IPushNotification pushNotification)
        {
            await _notificationHandler.Handle(_notificationModelMapper.Map(pushNotification));
        }
    }
}
