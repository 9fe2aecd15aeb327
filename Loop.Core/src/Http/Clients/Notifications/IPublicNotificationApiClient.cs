/*
 * Contract for unregistering a device token, by platform and username, from notifications; the
 * cancellation token is optional.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;

namespace Loop.Core.Http.Clients.Notifications
{
    public interface IPublicNotificationApiClient
    {
        Task UnregisterForNotificationsAsync(string deviceToken, MobileDeviceType deviceType, string username, CancellationToken? cancellationToken = null);
    }
}
