/*
 * Keeps per-thread lists of new-message observers and one list of inbox-changed observers, and
 * forwards the messaging client's JSON callbacks to them. Each start call registers its observer
 * and then joins notifications through JoinMessagingNotifications, which hands the client three
 * handlers and stores the returned connection id in the request values container. Stop calls
 * remove the observer and schedule TryObserverCleanup. After a two-second delay,
 * TryObserverCleanup leaves notifications for the current user only if neither collection still
 * holds an observer. The handlers also schedule that cleanup when a callback arrives that no
 * observer wants.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Http;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Newtonsoft.Json;

namespace Loop.Core.Social.Messages.Notifications
{
    public class MessagingNotificationCenter : IMessagingNotificationCenter
    {
        /// <summary>
        /// Key under which the connection id from the most recent join is stored.
        /// </summary>
        private const string NotificationsConnectionIdKey = "messageThreadConnectionId";
        /// <summary>
        /// Milliseconds that TryObserverCleanup waits before rechecking observers, so a start call
        /// made within this window keeps the connection.
        /// </summary>
        private const int NotificationsConnectionCloseWaitTime = 2000;

        private readonly IMessagingNotificationClient _messagingNotificationClient;
        private readonly IUserContext _userContext;
        private readonly IRequestValuesContainer _requestValuesContainer;
        /// <summary>
        /// Keyed by message thread id; StopObservingNewMessages drops a key as soon as its list
        /// becomes empty.
        /// </summary>
        private readonly Dictionary<int, List<INewMessageObserver>> _newMessageObservers = new Dictionary<int, List<INewMessageObserver>>();
        private readonly List<IMessageInboxHasChangedObserver> _messageInboxHasChangedObservers = new List<IMessageInboxHasChangedObserver>();

        public MessagingNotificationCenter(
            IMessagingNotificationClient messagingNotificationClient,
            IUserContext userContext,
            IRequestValuesContainer requestValuesContainer)
        {
            _messagingNotificationClient = messagingNotificationClient;
            _userContext = userContext;
            _requestValuesContainer = requestValuesContainer;
        }

        public async Task StartObservingNewMessages(int messageThreadId, INewMessageObserver newMessageObserver, bool forceRefresh = false)
        {
            // The first observer for a thread creates that thread's list.
            if (!_newMessageObservers.TryGetValue(messageThreadId, out var observers))
            {
                observers = new List<INewMessageObserver>();
                _newMessageObservers.Add(messageThreadId, observers);
            }

            // Registering the same observer twice is ignored, so it is notified once per message.
            if (!observers.Contains(newMessageObserver))
            {
                observers.Add(newMessageObserver);
            }

            // The join runs on every call, even when the observer was already registered.
            await JoinMessagingNotifications(forceRefresh, messageThreadId);
        }

        public async void StartObservingMessageInboxHasChanged(IMessageInboxHasChangedObserver messageInboxHasChangedObserver, bool forceRefresh = false)
        {
            // A null observer is ignored without joining.
            if (messageInboxHasChangedObserver == null)
                return;

            if (!_messageInboxHasChangedObservers.Contains(messageInboxHasChangedObserver))
            {
                _messageInboxHasChangedObservers.Add(messageInboxHasChangedObserver);
            }

            // No thread id is passed here, so the client is joined for inbox changes only.
            await JoinMessagingNotifications(forceRefresh);
        }

        public void StopObservingMessageInboxHasChanged(IMessageInboxHasChangedObserver messageInboxHasChangedObserver)
        {
            if (_messageInboxHasChangedObservers.Contains(messageInboxHasChangedObserver))
            {
                _messageInboxHasChangedObservers.Remove(messageInboxHasChangedObserver);
            }
            // Cleanup is scheduled even when the observer was never registered.
            TryObserverCleanup();
        }

        public void StopObservingNewMessages(INewMessageObserver newMessageObserver)
        {
            // ToList takes a snapshot of the matching entries, so removing keys inside the loop
            // does not change the dictionary being enumerated.
            foreach (var kvp in _newMessageObservers
                .Where(d => d.Value.Contains(newMessageObserver)).ToList())
            {
                kvp.Value.Remove(newMessageObserver);
                if (kvp.Value.Count == 0)
                {
                    _newMessageObservers.Remove(kvp.Key);
                }
            }
            TryObserverCleanup();
        }

        private async Task JoinMessagingNotifications(bool forceRefresh, int? messageThreadId = null)
        {
            // The client calls back with JSON strings, which the handlers below deserialize.
            var connectionId = await _messagingNotificationClient.JoinMessagingNotifications(_userContext.Id, OnMessageHasBeenAdded,
                OnMessageInboxHasChanged, OnMessagesHaveBeenRead, forceRefresh, messageThreadId);
            // A null connection id is stored as an empty string.
            _requestValuesContainer.AddValue(NotificationsConnectionIdKey, connectionId ?? "");
        }

        private void OnMessagesHaveBeenRead(string messagesRead)
        {
            var readMessages =
                JsonConvert.DeserializeObject<ReadMessagesDto>(messagesRead);

            // A read receipt for a thread nobody observes triggers a cleanup check instead of a
            // notification.
            if (!_newMessageObservers.TryGetValue(readMessages.MessageThreadId, out var observers))
            {
                TryObserverCleanup();
                return;
            }

            foreach (var observer in observers)
            {
                observer.MessagesHaveBeenRead(readMessages.ReadMessageIds);
            }
        }

        private void OnMessageInboxHasChanged(string message)
        {
            // With no observers a cleanup check is scheduled, and the loop below then runs zero
            // times.
            if (_messageInboxHasChangedObservers.Count == 0)
            {
                TryObserverCleanup();
            }
            foreach (var observer in _messageInboxHasChangedObservers)
            {
                observer.MessageInboxHasChanged();
            }
        }

        private void OnMessageHasBeenAdded(string instantMessageJson)
        {
            var instantMessage =
                JsonConvert.DeserializeObject<InstantMessage>(instantMessageJson);

            if (!_newMessageObservers.TryGetValue(instantMessage.MessageThreadId, out var observers))
            {
                TryObserverCleanup();
                return;
            }

            foreach (var observer in observers)
            {
                observer.NewMessageHasBeenAdded(instantMessage);
            }
        }

        /// <summary>
        /// Fire-and-forget: callers continue at once. Because the check comes after the delay, an
        /// observer added during the wait keeps the user joined.
        /// </summary>
        private async void TryObserverCleanup()
        {
            await Task.Delay(NotificationsConnectionCloseWaitTime);
            if ((_messageInboxHasChangedObservers.Count > 0)
                || _newMessageObservers.Any(kvp => kvp.Value.Count > 0))
                return;
            await _messagingNotificationClient.LeaveMessagingNotifications(_userContext.Id);
        }
    }
}
