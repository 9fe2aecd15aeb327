/*
 * Serves the signed-in user's notification list and its read, delete and count commands, plus
 * three social badge counts. Notification calls go to the notification API. The counts read the
 * first page of pending connections and invited groups from the social API, and the first page of
 * message threads from the messaging API. Every public method wraps its remote work in the query
 * or command handler, so callers always get a result object. The private Count methods are shared
 * by the combined count and by the three single counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Common.Enums;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;

namespace Loop.Core.Social.Notifications
{
    /// <summary>
    /// The user's notifications from the notification API, and the social counts from the first
    /// page of pending connections, group invitations and message threads.
    /// </summary>
    public class NotificationService : INotificationService
    {
        /// <summary>
        /// Page size the social counts are read with; a count stops there.
        /// </summary>
        public const int CountPageSize = 20;

        private readonly INotificationApiClient _notificationApiClient;
        private readonly ISocialApiClient _socialApiClient;
        private readonly IMessagingApiClient _messagingApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public NotificationService(INotificationApiClient notificationApiClient, ISocialApiClient socialApiClient,
            IMessagingApiClient messagingApiClient, IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _notificationApiClient = notificationApiClient;
            _socialApiClient = socialApiClient;
            _messagingApiClient = messagingApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        /// <summary>
        /// The Guid is sent in its default string form, 32 hex digits with hyphens.
        /// </summary>
        public async Task<CommandResult> DeleteNotification(Guid notificationId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _notificationApiClient.DeleteNotificationAsync(notificationId.ToString(), cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> MarkNotificationAsRead(Guid notificationId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _notificationApiClient.MarkNotificationAsReadAsync(notificationId.ToString(), cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> MarkAllNotificationsAsRead(CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() =>
                _notificationApiClient.MarkAllNotificationAsReadAsync(cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Null entries of the response are left out.
        /// </summary>
        public async Task<QueryResult<List<Notification>>> GetNotificationsAsync(int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            // If the API returns null, the query's value is null rather than an empty list.
            // Otherwise each non-null DTO is copied into a Notification through Map, and the order
            // is kept.
            return await _queryHandler.HandleRemoteQueryAsync(async () =>
            {
                var notifications = await _notificationApiClient.GetNotificationsAsync(skip, take, cancellationToken).ConfigureAwait(false);
                return notifications?.Where(n => n != null).Select(Map).ToList();
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<int>> GetAllUnreadNotificationsCount(CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() =>
                _notificationApiClient.GetNotificationsUnreadCountAsync(cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<SocialUnreadNotificationsCount>> GetSocialUnreadNotificationsCount(CancellationToken? cancellationToken = null)
        {
            // The three counts are requested one after another, not in parallel, inside a single
            // handler call. So there is one QueryResult for all three, and a failure in any one of
            // them affects the whole result.
            return await _queryHandler.HandleRemoteQueryAsync(async () => new SocialUnreadNotificationsCount
            {
                PendingRequests = await CountPendingRequests(cancellationToken).ConfigureAwait(false),
                UnreadMessages = await CountUnreadMessages(cancellationToken).ConfigureAwait(false),
                GroupInvites = await CountGroupInvites(cancellationToken).ConfigureAwait(false)
            }).ConfigureAwait(false);
        }

        public async Task<QueryResult<int>> GetPendingRequestsCount(CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => CountPendingRequests(cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<int>> GetUnreadMessagesCount(CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => CountUnreadMessages(cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<int>> GetGroupInvitesCount(CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => CountGroupInvites(cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Copies these five fields into a new Notification, so the app works with the Notification
        /// type, not the raw DTO.
        /// </summary>
        private static Notification Map(NotificationDto dto) => new Notification
        {
            Id = dto.Id,
            SentOn = dto.SentOn,
            Body = dto.Body,
            Metadata = dto.Metadata,
            IsRead = dto.IsRead
        };

        /// <summary>
        /// Only the first CountPageSize pending connections are read, so the count tops out at 20.
        /// For example, 35 pending requests count as 20. A null response counts as 0.
        /// </summary>
        private async Task<int> CountPendingRequests(CancellationToken? cancellationToken)
        {
            var requests = await _socialApiClient.GetConnectionsAsync(ConnectionStatus.Pending, 0, CountPageSize, string.Empty, cancellationToken).ConfigureAwait(false);
            return requests?.Count ?? 0;
        }

        /// <summary>
        /// This counts threads, not messages. A thread with 5 unread messages adds 1, and only
        /// threads within the first 20 are seen.
        /// </summary>
        private async Task<int> CountUnreadMessages(CancellationToken? cancellationToken)
        {
            var threads = await _messagingApiClient.GetMessageThreads(0, CountPageSize, cancellationToken).ConfigureAwait(false);
            return threads?.Count(t => t.UnreadMessagesCount > 0) ?? 0;
        }

        /// <summary>
        /// Groups are filtered by the Invited membership status, and the count is capped at
        /// CountPageSize like the other counts.
        /// </summary>
        private async Task<int> CountGroupInvites(CancellationToken? cancellationToken)
        {
            var invites = await _socialApiClient.GetGroups(0, CountPageSize, string.Empty, cancellationToken, GroupMembershipStatus.Invited).ConfigureAwait(false);
            return invites?.Count ?? 0;
        }
    }
}
