/*
 * Removes a device's push-notification registration by sending a DELETE to the device unregister
 * route. The device token, the lower-cased device type, the fixed target application and the
 * username go as query parameters, and the constructor asks for JSON responses.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;

namespace Loop.Core.Http.Clients.Notifications
{
    public class PublicNotificationApiClient : BaseApiClient, IPublicNotificationApiClient
    {
        public const string DeviceRegistrationApiSuffix = "deviceregistration";
        public PublicNotificationApiClient(HttpClient httpClient) : base(httpClient)
        {
            HttpClient?.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task UnregisterForNotificationsAsync(string deviceToken, MobileDeviceType deviceType, string username, CancellationToken? cancellationToken = default)
        {
            // Parameter names are sent exactly as spelled here, so "DeviceID" and a lower-case
            // "username" appear side by side.
            await DeleteAsync("deviceregistration/v1/device/unregister", cancellationToken, new Dictionary<string, string>
            {
                {"DeviceID", deviceToken},
                {"DeviceType", deviceType.ToString().ToLower()},
                {"TargetApplication", "loop"},
                {"username", username}
            }).ConfigureAwait(false);
        }
    }
}
