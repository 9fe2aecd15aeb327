/*
 * Declares asynchronous token update, register and unregister calls for notification device
 * registration.
 */
using System.Threading.Tasks;

namespace Loop.Core.Social.Notifications
{
    public interface INotificationDeviceRegistrationService
    {
        Task UpdateToken(string token);
        Task Register();
        Task Unregister();
    }
}
