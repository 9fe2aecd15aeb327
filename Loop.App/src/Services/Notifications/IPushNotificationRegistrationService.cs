/*
 * Declares asynchronous registration and unregistration for remote notifications, with no
 * arguments and no results.
 */
using System.Threading.Tasks;

namespace Loop.App.Services.Notifications
{
    public interface IPushNotificationRegistrationService
    {
        Task RegisterForRemoteNotifications();

        Task UnRegisterForRemoteNotifications();
    }
}
