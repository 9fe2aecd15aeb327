/*
 * Route picks a route and GetNavigationParameters builds a parameter set, then the navigation
 * service navigates. The failure popup is avoided only when there is a route and navigation
 * reports success. The route depends on the type and on which ids are present. The parameters
 * always carry the notification itself, plus each id that is set.
 */
using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.App.Utilities;
using Loop.Core.Social.Notifications;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Services.Notifications
{
    /// <summary>
    /// Opens what a notification is about: the post, the group, the person, the pending
    /// connections or the message thread. A notification whose target can't be opened shows the
    /// navigation failed popup.
    /// </summary>
    public class NotificationHandler : INotificationHandler
    {
        private readonly INavigationService _navigationService;
        private readonly IPopupNavigationService _popupNavigationService;

        public NotificationHandler(INavigationService navigationService, IPopupNavigationService popupNavigationService)
        {
            _navigationService = navigationService;
            _popupNavigationService = popupNavigationService;
        }

        public async ValueTask Handle(NotificationModel notification)
        {
            var route = Route(notification);
            // A null route skips navigation, so result stays null and the popup shows. A
            // navigation that reports failure shows the popup too.
            var result = route == null ? null : await _navigationService.NavigateAsync(route, GetNavigationParameters(notification));

            if (result?.Success != true)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.NotificationNavigationFailedPopup);
            }
        }

        /// <summary>
        /// Each id is added only when it has a value, so a page finds no key rather than a default
        /// value. A null notification gives parameters that hold only the null notification.
        /// </summary>
        public INavigationParameters GetNavigationParameters(NotificationModel notification)
        {
            var parameters = new NavigationParameters { { NavigationParameterKeys.Notification, notification } };

            if (notification?.PostId != null)
            {
                parameters.Add(NavigationParameterKeys.PostId, notification.PostId.Value);
            }

            if (notification?.GroupId != null)
            {
                parameters.Add(NavigationParameterKeys.SelectedGroupId, notification.GroupId.Value);
            }

            if (notification?.ProfileId != null)
            {
                parameters.Add(NavigationParameterKeys.ProfileId, notification.ProfileId.Value);
            }

            if (notification?.ThreadId != null)
            {
                parameters.Add(NavigationParameterKeys.ThreadId, notification.ThreadId.Value);
            }

            return parameters;
        }

        /// <summary>
        /// A case with a when guard matches only if its id is present. Otherwise matching goes on
        /// down to default. For example, NewMessageSent without a ThreadId opens the post comments
        /// if PostId is set, the group newsfeed if GroupId is set, and nothing otherwise.
        /// </summary>
        private static string Route(NotificationModel notification)
        {
            switch (notification?.Type)
            {
                case NotificationType.NewMessageSent when notification.ThreadId != null:
                    return NavigationRoutes.Chat;
                case NotificationType.ConnectionRequestReceived:
                    return NavigationRoutes.PendingConnections;
                case NotificationType.ConnectionAcceptance when notification.ProfileId != null:
                    return NavigationRoutes.UserProfile;
                case NotificationType.GroupAcceptance when notification.GroupId != null:
                case NotificationType.GroupInvite when notification.GroupId != null:
                    return NavigationRoutes.GroupNewsfeed;
                // A null notification or an Unknown type gives no route, so Handle shows the
                // failure popup.
                case null:
                case NotificationType.Unknown:
                    return null;
                default:
                    return notification.PostId != null ? NavigationRoutes.PostComments
                        : notification.GroupId != null ? NavigationRoutes.GroupNewsfeed
                        : null;
            }
        }
    }
}
