/*
 * Wraps the notification service's REST routes: device registration, paging through notifications,
 * the unread count, deletion, and marking one or all notifications as read. Each method builds a
 * query dictionary or a command object and passes it with a full route to the base client's
 * GetAsync, PutAsync or DeleteAsync. The list and count queries are scoped to the loop target
 * application through the NotificationTargetApplication enum.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Notifications;

namespace Loop.Core.Http.Clients.Notifications
{
    public class NotificationApiClient : BaseApiClient, INotificationApiClient
    {
        public NotificationApiClient(HttpClient httpClient) : base(httpClient)
        {
            HttpClient?.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }

        public async Task RegisterForNotificationsAsync(string deviceId, MobileDeviceType deviceType, CancellationToken? cancellationToken = null)
        {
            // DeviceType is the lower-cased enum name, and TargetApplication is a literal string
            // rather than the enum used by the queries, though both give the same text.
            var deviceRegistration = new DeviceRegisterDto
            {
                DeviceId = deviceId,
                DeviceType = deviceType.ToString().ToLower(),
                TargetApplication = "loop"
            };

            // Any response content is discarded, so the caller sees only completion or an
            // exception.
            await PutAsync<object>("deviceregistration/v1/device/register", deviceRegistration, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Paging is by offset, so skip counts the items already loaded; the third page of 20 is
        /// skip=40, take=20.
        /// </summary>
        public async Task<List<NotificationDto>> GetNotificationsAsync(int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            var queryDictionary = new Dictionary<string, string>
            {
                {"targetApplication", NotificationTargetApplication.loop.ToString()},
                {"skip", skip.ToString()},
                {"take", take.ToString()}
            };

            return await GetAsync<List<NotificationDto>>("notifications/v1/notifications/get", cancellationToken, queryDictionary).ConfigureAwait(false);
        }

        public async Task<int> GetNotificationsUnreadCountAsync(CancellationToken? cancellationToken = null)
        {
            var queryDictionary = new Dictionary<string, string>
            {
                {"targetApplication", NotificationTargetApplication.loop.ToString()}
            };

            return await GetAsync<int>("notifications/v1/notifications/unreadcount", cancellationToken, queryDictionary).ConfigureAwait(false);
        }

        public async Task DeleteNotificationAsync(string notificationId, CancellationToken? cancellationToken = null)
        {
            var queryDictionary = new Dictionary<string, string>
            {
                {"notificationId", notificationId}
            };
            
            // The id travels in the query string, not in a request body.
            await DeleteAsync("notifications/v1/notifications/delete", cancellationToken, queryDictionary).ConfigureAwait(false);
        }

        public async Task MarkNotificationAsReadAsync(string notificationId, CancellationToken? cancellationToken = null)
        {
            var markAsReadCommand = new MarkNotificationAsReadCommand
            {
                NotificationId = notificationId
            };

            await PutAsync("notifications/v1/notification/markasread", markAsReadCommand, cancellationToken).ConfigureAwait(false);
        }

        public async Task MarkAllNotificationAsReadAsync(CancellationToken? cancellationToken = null)
        {
            // No properties are set on this command, so the request names no single notification.
            var markAllAsReadCommand = new MarkAllNotificationsAsReadCommand();

            await PutAsync("notifications/v1/notifications/markallasread", markAllAsReadCommand, cancellationToken).ConfigureAwait(false);
        }
        public const string NotificationsApiSuffix = "notifications";
        public const string DeviceRegistrationApiSuffix = "deviceregistration";
    }
}
