/*
 * Notification API built on the base client. It registers a device id with its platform, pages
 * through notifications, and reads the unread count. Single notifications can be deleted or marked
 * read by string id, or all can be marked read.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.Social.Dto;

namespace Loop.Core.Http
{
    public interface INotificationApiClient : IBaseApiClient
    {
        /// <summary>
        /// deviceType should be Android (1) or Ios (2); the enum's default 0 names neither.
        /// </summary>
        Task RegisterForNotificationsAsync(string deviceId, MobileDeviceType deviceType, CancellationToken? cancellationToken = null);

        Task<List<NotificationDto>> GetNotificationsAsync(int skip = 0, int take = 20, CancellationToken? cancellationToken = null);

        Task<int> GetNotificationsUnreadCountAsync(CancellationToken? cancellationToken = null);

        Task DeleteNotificationAsync(string notificationId, CancellationToken? cancellationToken = null);

        Task MarkNotificationAsReadAsync(string notificationId, CancellationToken? cancellationToken = null);

        Task MarkAllNotificationAsReadAsync(CancellationToken? cancellationToken = null);

    }
}
