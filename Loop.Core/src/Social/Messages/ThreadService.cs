/*
 * Gives callers the remote operations on a single thread's messages: creating a thread, loading
 * the latest or older messages, sending text or image messages, and marking a thread read. Each
 * method makes one messaging API client call. Calls that return data are wrapped by the query
 * handler and yield a QueryResult; calls that change state are wrapped by the command handler and
 * yield a CommandResult.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Messages
{
    public class ThreadService : IThreadService
    {
        private readonly IMessagingApiClient _messagingApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public ThreadService(
            IQueryHandler queryHandler,
            ICommandHandler commandHandler,
            IMessagingApiClient messagingApiClient)
        {
            _messagingApiClient = messagingApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        public async Task<QueryResult<NewThreadCreationDto>> CreateThreadAsync(NewThreadCreationRequestDto newThreadCreationRequest,
            CancellationToken? cancellationToken =  default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _messagingApiClient.CreateThread(newThreadCreationRequest, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Marks read by thread id rather than by message id, as a command with no returned data.
        /// </summary>
        public async Task<CommandResult> MessageHasBeenReadAsync(int threadId, CancellationToken? cancellationToken =  default)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.MessageHasBeenRead(threadId,cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<InstantMessageThreadSummary>> GetMessageThreadAsync(int messageThreadId, int numberOfMessages, CancellationToken? cancellationToken =  default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _messagingApiClient.GetMessageThread(messageThreadId, numberOfMessages, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Uses oldestMessageId as the reference point for loading older messages, with
        /// numberOfMessages as the count requested.
        /// </summary>
        public async Task<QueryResult<InstantMessageThreadSummary>> GetOlderMessagesAsync(int messageThreadId, int oldestMessageId, int numberOfMessages, CancellationToken? cancellationToken =  default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _messagingApiClient.GetOlderMessages(messageThreadId, oldestMessageId, numberOfMessages, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Sending is a command whose result is typed with InstantMessage, so callers can read the
        /// message that comes back from the API.
        /// </summary>
        public async Task<CommandResult<InstantMessage>> SendMessageAsync(int messageThreadId, InstantMessage instantMessage, CancellationToken? cancellationToken =  default)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.SendMessage(messageThreadId, instantMessage, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Image messages go through a separate client call that takes a MessageImage, but they
        /// yield the same InstantMessage-typed result as text messages.
        /// </summary>
        public async Task<CommandResult<InstantMessage>> SendImageMessageAsync(int messageThreadId, MessageImage messageImage, CancellationToken? cancellationToken =  default)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.SendImageMessage(messageThreadId, messageImage, cancellationToken)).ConfigureAwait(false);
        }
    }
}
