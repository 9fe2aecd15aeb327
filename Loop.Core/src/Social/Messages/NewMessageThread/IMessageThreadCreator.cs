/*
 * Declares two overloads that open a message thread and yield an int: one takes a single recipient
 * id, the other a sequence of recipient ids.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Messages.NewMessageThread
{
    public interface IMessageThreadCreator
    {
        Task<int> CreateMessageThreadForRecipient(int recipientId, CancellationToken? cancellationToken = null);
        Task<int> CreateMessageThreadForRecipient(IEnumerable<int> recipientsId, CancellationToken? cancellationToken = null);
    }
}
