/*
 * Hands out a new NewMessageThreadBuilder on each Create call, wiring in the thread service and
 * DTO factory this factory received. Every builder therefore starts with an empty recipient list
 * while sharing those two services.
 */
using Loop.Core.RequestHandlers;

namespace Loop.Core.Social.Messages.NewMessageThread
{
    public class NewMessageThreadBuilderFactory : INewMessageThreadBuilderFactory
    {
        private readonly IThreadService _threadService;
        private readonly INewThreadCreationRequestDtoFactory _newThreadCreationRequestDtoFactory;


        public NewMessageThreadBuilderFactory(IThreadService threadService, INewThreadCreationRequestDtoFactory newThreadCreationRequestDtoFactory)
        {
            _threadService = threadService;
            _newThreadCreationRequestDtoFactory = newThreadCreationRequestDtoFactory;
        }

        public INewMessageThreadBuilder Create()
        {
            return new NewMessageThreadBuilder
            {
                ThreadService = _threadService,
                NewThreadCreationRequestDtoFactory = _newThreadCreationRequestDtoFactory,
            };
        }

    }
}
