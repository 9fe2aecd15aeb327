/*
 * Declares navigation driven by a push notification. One call goes to home and returns the
 * navigation result, and the other navigates without returning one.
 */
using System.Threading.Tasks;
using Loop.App.Models.Notifications;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Services.Notifications
{
    public interface INotificationNavigator
    {
        Task<INavigationResult> NavigateToHome(IPushNotification pushNotification);

        Task Navigate(IPushNotification pushNotification);
    }
}
