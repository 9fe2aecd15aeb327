/*
 * Creates MessageThreadProvider instances wired to the injected thread service and read
 * transformer. Every provider shares these two objects but starts with its own empty message list
 * and no summary, so Initialize must run before any member that reads the thread.
 */
using Loop.Core.Users;

namespace Loop.Core.Social.Messages.ThreadProviders
{
    public class MessageThreadProviderFactory : IMessageThreadProviderFactory
    {
        private readonly IThreadService _threadService;
        private readonly IMessageReadTransformer _messageReadTransformer;

        public MessageThreadProviderFactory(
            IThreadService threadService,
            IMessageReadTransformer messageReadTransformer)
        {
            _threadService = threadService;
            _messageReadTransformer = messageReadTransformer;
        }
        public IMessageThreadProvider CreateProvider()
        {
            return new MessageThreadProvider
            {
                Service = _threadService,
                MessageReadTransformer = _messageReadTransformer
            };
        }
    }
}
