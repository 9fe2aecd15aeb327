/*
 * Creates a message thread for one or several recipients. It takes a fresh builder from the
 * factory, adds each recipient by Id and asks the builder to create the thread. It returns the new
 * ThreadId, or 0 when no thread came back.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages.NewMessageThread
{
    public class MessageThreadCreator : IMessageThreadCreator
    {
        private readonly INewMessageThreadBuilderFactory _newMessageThreadBuilderFactory;

        public MessageThreadCreator(INewMessageThreadBuilderFactory newMessageThreadBuilderFactory)
        {
            _newMessageThreadBuilderFactory = newMessageThreadBuilderFactory;
        }

        public async Task<int> CreateMessageThreadForRecipient(int recipientId, CancellationToken? cancellationToken = null)
        {
            // Only Id is set, because the builder compares recipients by Id alone.
            var recipient = new UserProfileSummary { Id = recipientId };
            var newMessageThreadBuilder = _newMessageThreadBuilderFactory.Create();
            newMessageThreadBuilder.AddRecipient(recipient);
            var thread = await newMessageThreadBuilder.CreateThread(cancellationToken).ConfigureAwait(false);
            newMessageThreadBuilder.RemoveRecipient(recipient);
            // 0 means no thread: CreateThread returns null when the service result is not a
            // success.
            return thread?.ThreadId ?? 0;

        }

        public async Task<int> CreateMessageThreadForRecipient(IEnumerable<int> recipientsId, CancellationToken? cancellationToken = null)
        {
            var newMessageThreadBuilder = _newMessageThreadBuilderFactory.Create();
            // A duplicate id is added only once, since AddRecipient skips an Id that is already
            // present.
            foreach (var recipientId in recipientsId)
            {
                var recipient = new UserProfileSummary { Id = recipientId };
                newMessageThreadBuilder.AddRecipient(recipient);
            }
            var thread = await newMessageThreadBuilder.CreateThread(cancellationToken).ConfigureAwait(false);

            // Recipients are taken off the builder once the thread request has finished.
            if (newMessageThreadBuilder.GetRecipients() != null)
            {
                foreach (var recipient in newMessageThreadBuilder.GetRecipients())
                {
                    newMessageThreadBuilder.RemoveRecipient(recipient);
                }
            }
            return thread?.ThreadId ?? 0;

        }
    }

}
