/*
 * Declares notification operations keyed by Guid ids: delete one, mark one read, mark all read,
 * and a paged list. Five count queries return QueryResult values; four carry an int and one
 * carries a SocialUnreadNotificationsCount.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.MainMenu;

namespace Loop.Core.Social.Notifications
{
    public interface INotificationService
    {
        Task<CommandResult> DeleteNotification(Guid notificationId, CancellationToken? cancellationToken = null);
        Task<CommandResult> MarkNotificationAsRead(Guid notificationId, CancellationToken? cancellationToken = null);
        Task<CommandResult> MarkAllNotificationsAsRead(CancellationToken? cancellationToken = null);
        /// <summary>
        /// When skip and take are omitted, the defaults request the first 20 notifications.
        /// </summary>
        Task<QueryResult<List<Notification>>> GetNotificationsAsync(int skip = 0, int take = 20, CancellationToken? cancellationToken = null);

        Task<QueryResult<int>> GetAllUnreadNotificationsCount(CancellationToken? cancellationToken = null);
        Task<QueryResult<SocialUnreadNotificationsCount>> GetSocialUnreadNotificationsCount (CancellationToken? cancellationToken = null);
        Task<QueryResult<int>> GetPendingRequestsCount(CancellationToken? cancellationToken = null);
        Task<QueryResult<int>> GetUnreadMessagesCount(CancellationToken? cancellationToken = null);
        Task<QueryResult<int>> GetGroupInvitesCount(CancellationToken? cancellationToken = null);
    }
}
