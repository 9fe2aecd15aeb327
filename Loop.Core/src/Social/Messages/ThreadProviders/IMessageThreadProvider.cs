/*
 * Declares a stateful view of one message thread. Initialize loads it by id; after that, ThreadId,
 * Title, the reply flags and InstantMessageThreadSummary describe it. LoadOlderMessages pages
 * backward while ThreadHasEvenOlderMessages holds. Both send methods route results through an
 * ISendMessageRequest. AddMessage, MessageRead and MessagesReadByAllRecipients update message
 * state.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages.Sending;

namespace Loop.Core.Social.Messages.ThreadProviders
{
    public interface IMessageThreadProvider
    {
        int ThreadId { get; }

        string Title { get; }

        int NumberOfLatestMessages { get; }

        bool IsGroupThread { get; }

        bool ThreadHasEvenOlderMessages { get; }

        Task Initialize(int messageThreadId, CancellationToken? cancellationToken = null);
        
        InstantMessageType GetMessageType(InstantMessage instantMessage);

        bool MessageWasSentByThreadRequester(InstantMessage instantMessage);

        /// <summary>
        /// Takes no cursor argument, so the provider's own state must decide which older messages
        /// come next.
        /// </summary>
        Task<List<InstantMessage>> LoadOlderMessages(CancellationToken? cancellationToken = null);
        
        Task SendNewTextMessage(
            InstantMessage instantMessage, 
            ISendMessageRequest sendMessageRequest,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Takes both the MessageImage and the InstantMessage that carries it, unlike
        /// SendNewTextMessage.
        /// </summary>
        Task SendNewImageMessage(
            MessageImage image, 
            InstantMessage instantMessage, 
            ISendMessageRequest sendMessageRequest,
            CancellationToken? cancellationToken = null);

        bool AddMessage(InstantMessage instantMessage);

        Task MessageRead(InstantMessage instantMessage, CancellationToken? cancellationToken = null);

        bool ReplyIsDisabled { get; }
        string ReplyDisabledMessage { get; }
        Task ThreadAccessed();

        void MessagesReadByAllRecipients(IEnumerable<int> messageIds);

        InstantMessageThreadSummary InstantMessageThreadSummary { get; }
    }
}
