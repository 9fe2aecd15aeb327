/*
 * Keeps one SignalR hub connection for messaging and subscribes a user to new-message and inbox
 * events and, per thread, to message-read events. JoinMessagingNotifications builds and starts the
 * connection when it is absent or on forceRefresh, then invokes only the joins not yet recorded in
 * _userHasJoined, _joinedUserId and _messageThreadIds. LeaveMessagingNotifications clears that
 * record and sends the leaves, and ConnectionOnClosed replays the record after a close.
 */
using Loop.Core.Abstractions;
using Loop.Core.Authentication;
using Loop.Core.Http.Handlers;
using Microsoft.AppCenter.Crashes;
using Microsoft.AspNetCore.SignalR.Client;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Http.Clients.Messaging
{
    public class MessagingNotificationClient : IMessagingNotificationClient
    {
        private const string MessagingHub = "messagingHub";
        private const string NewMessageAction = "newMessage";
        private const string MessagesReadAction = "messagesRead";
        private const string InboxHasChangedAction = "messageInboxHasChanged";
        private const string JoinNewMessageNotificationsAction = "JoinNewMessageNotifications";
        private const string LeaveNewMessageNotificationsAction = "LeaveNewMessageNotifications";
        private const string JoinMessageReadNotificationsAction = "JoinMessageReadNotifications";
        private const string LeaveMessageReadNotificationsAction = "LeaveMessageReadNotifications";

        /// <summary>
        /// Static, so all instances share one gate that lets a single join run at a time.
        /// </summary>
        private static readonly SemaphoreSlim ConnectionSemaphore = new SemaphoreSlim(1, 1);

        private System.DateTime _lastAuthRefreshedDateTime;

        /// <summary>
        /// Records of the joins made on the current connection; they are cleared whenever a new
        /// connection is built.
        /// </summary>
        private bool _userHasJoined;
        private int _joinedUserId;
        private HubConnection _connection;
        private readonly string _chatEndpoint;
        private readonly IAuthenticationService _authenticationService;
        private readonly IAuthenticationStorage _authenticationStorage;
        private readonly ILogoutHandler _logoutHandler;
        private readonly HashSet<int> _messageThreadIds = new HashSet<int>();

        public MessagingNotificationClient(IAppConfiguration appConfiguration, IAuthenticationService authenticationService, IAuthenticationStorage authenticationStorage, ILogoutHandler logoutHandler)
        {
            _authenticationService = authenticationService;
            _authenticationStorage = authenticationStorage;
            _logoutHandler = logoutHandler;
            // MessagingApi is concatenated with no separator, so it needs a trailing slash.
            _chatEndpoint = appConfiguration.Api.MessagingApi + "messagingapi/messagingHub";
        }

        public async Task<string> JoinMessagingNotifications(int userId, System.Action<string> onMessageHasBeenAdded, System.Action<string> onMessageInboxHasChanged, System.Action<string> onMessagesHaveBeenRead, bool forceRefresh, int? messageThreadId = null)
        {
            // Serialises joins so concurrent callers cannot build two connections; the semaphore
            // is released in finally whatever the outcome.
            await ConnectionSemaphore.WaitAsync();

            try
            {
                var connectionId = "";
                if (forceRefresh)
                {
                    CloseExistingConnection();
                    _connection = null;
                }

                if (_connection == null)
                {
                    _userHasJoined = false;
                    _messageThreadIds.Clear();

                    _connection = new HubConnectionBuilder()
                        .WithUrl(_chatEndpoint, options =>
                        {
                            // Every HTTP request the hub client sends passes through an
                            // AuthorizationHandler wrapped around the handler SignalR supplies.
                            options.HttpMessageHandlerFactory = handler => new AuthorizationHandler(_authenticationService, _authenticationStorage, _logoutHandler) { InnerHandler = handler };
                        })
                        .WithAutomaticReconnect()
                        .Build();

                    // Callbacks are bound only when a connection is built, so later calls that
                    // reuse the connection ignore the callbacks passed in.
                    _connection.On(NewMessageAction, onMessageHasBeenAdded);
                    _connection.On(InboxHasChangedAction, onMessageInboxHasChanged);
                    _connection.On(MessagesReadAction, onMessagesHaveBeenRead);
                    _connection.Closed += ConnectionOnClosed;

                    try
                    {
                        await _connection.StartAsync();
                    }
                    catch
                    {
                        // A failed start leaves no connection behind, so the next call builds a
                        // fresh one; the rethrow reaches the outer catch.
                        _connection.Closed -= ConnectionOnClosed;
                        _connection = null;
                        throw;
                    }
                }

                // The user is joined once per connection, and a later call with another userId
                // does not rejoin while the flag is set.
                if (!_userHasJoined)
                {
                    await _connection.InvokeAsync(JoinNewMessageNotificationsAction, userId.ToString());
                    _joinedUserId = userId;
                    _userHasJoined = true;
                }

                // Each thread is joined once per connection, and only this call sets the returned
                // id, so the id stays empty when no new thread is joined.
                if (messageThreadId.HasValue && !_messageThreadIds.Contains(messageThreadId.Value))
                {
                    connectionId = await _connection.InvokeAsync<string>(JoinMessageReadNotificationsAction, messageThreadId.ToString()).ConfigureAwait(false);
                    _messageThreadIds.Add(messageThreadId.Value);
                }

                return connectionId;
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine($"Exception encountered while joining messaging notification: {e}");
                Crashes.TrackError(e);
                return null;
            }
            finally
            {
                ConnectionSemaphore.Release();
            }
        }

        public async Task LeaveMessagingNotifications(int userId)
        {
            // Because the state is cleared before the calls, ConnectionOnClosed finds nothing to
            // rejoin if the connection drops during the leave.
            _userHasJoined = false;
            var messageThreadIds = _messageThreadIds.ToList();
            _messageThreadIds.Clear();

            try
            {
                await _connection.InvokeAsync(LeaveNewMessageNotificationsAction, userId.ToString()).ConfigureAwait(false);
                // The thread leaves run concurrently, errors from either step are swallowed, and
                // the connection stays open.
                await Task.WhenAll(messageThreadIds.Select(id => _connection.InvokeAsync(LeaveMessageReadNotificationsAction, id.ToString())))
                    .ConfigureAwait(false);
            }
            catch (System.Exception)
            {
            }
        }

        private async void CloseExistingConnection()
        {
            if (_connection == null)
                return;

            var oldConnection = _connection;

            // The handler is unhooked first so this deliberate stop does not start the delayed
            // rejoin in ConnectionOnClosed.
            _connection.Closed -= ConnectionOnClosed;
            await oldConnection.StopAsync().ConfigureAwait(false);
            await oldConnection.DisposeAsync().ConfigureAwait(false);
        }

        private async Task ConnectionOnClosed(System.Exception exception)
        {
            // After a leave both checks fail, so the closed connection is left closed; otherwise
            // it waits five seconds before restarting.
            if (_userHasJoined || _messageThreadIds?.Count > 0)
            {
                await Task.Delay(5000).ConfigureAwait(false);

                try
                {
                    // A restarted connection re-invokes the join actions recorded by the join
                    // flags, since a new connection has no server-side group memberships.
                    await _connection.StartAsync().ConfigureAwait(false);
                    if (_userHasJoined)
                        await _connection.InvokeAsync(JoinNewMessageNotificationsAction, _joinedUserId.ToString()).ConfigureAwait(false);
                    foreach (var threadId in _messageThreadIds.ToList())
                        await _connection.InvokeAsync<string>(JoinMessageReadNotificationsAction, threadId.ToString()).ConfigureAwait(false);
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
