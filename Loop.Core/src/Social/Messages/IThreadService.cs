/*
 * Declares asynchronous thread operations: creating a thread from a NewThreadCreationRequestDto,
 * marking a thread read, loading a window of messages, and sending text or image messages. Queries
 * return QueryResult wrappers. The two send calls return CommandResult<InstantMessage>, so the
 * caller gets a message object back.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages
{
    public interface IThreadService
    {
        Task<QueryResult<NewThreadCreationDto>> CreateThreadAsync(NewThreadCreationRequestDto newThreadCreationRequest, CancellationToken? cancellationToken = null);
        Task<CommandResult> MessageHasBeenReadAsync(int threadId, CancellationToken? cancellationToken = null);
        Task<QueryResult<InstantMessageThreadSummary>> GetMessageThreadAsync(int messageThreadId, int numberOfMessages, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Pages backward: oldestMessageId sets the boundary and numberOfMessages caps how many
        /// messages the call returns.
        /// </summary>
        Task<QueryResult<InstantMessageThreadSummary>> GetOlderMessagesAsync(int messageThreadId, int oldestMessageId, int numberOfMessages, CancellationToken? cancellationToken = null);
        Task<CommandResult<InstantMessage>> SendMessageAsync(int messageThreadId, InstantMessage instantMessage, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Takes a MessageImage instead of an InstantMessage, yet yields the same
        /// CommandResult&lt;InstantMessage&gt; as a text send.
        /// </summary>
        Task<CommandResult<InstantMessage>> SendImageMessageAsync(int messageThreadId, MessageImage messageImage, CancellationToken? cancellationToken = null);
    }
}
