/*
 * Exposes message-thread operations to the rest of the app by wrapping each remote call to the
 * messaging or social API client in the query handler (for reads, returning QueryResult) or the
 * command handler (for changes, returning CommandResult). Most methods are a single delegated
 * call. ChangeTitleAsync rejects blank titles locally and reports the outcome back to the
 * requester object. GetMessageInfoAsync fetches message details and a page of participants at the
 * same time and splices the participants into the detail sections. GetParticipantsAsync and
 * GetMessageInfoAsync share the NumberOfItemsToFetch page size for participant paging.
 */
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages.ThreadProviders;
using Loop.Core.Users;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Messages.NewMessageThread;

namespace Loop.Core.Social.Messages
{
    public class MessageThreadService : IMessageThreadService
    {
        /// <summary>
        /// Page size for participant lists: GetParticipantsAsync requests this many per call, and
        /// GetMessageInfoAsync turns a page number into a skip by multiplying by it, so page 2
        /// skips 42.
        /// </summary>
        const int NumberOfItemsToFetch = 21;
        private readonly IMessagingApiClient _messagingApiClient;
        private readonly ISocialApiClient _socialApiClient;
        private readonly IMessageThreadProviderFactory _messageThreadProviderFactory;
        private readonly IMessageDetailSectionsFactory _detailSectionsFactory;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        private readonly IMessageThreadCreator _messageThreadCreator;

        public MessageThreadService(
            IMessagingApiClient messagingApiClient,
            ISocialApiClient socialApiClient,
            IMessageThreadProviderFactory messageThreadProviderFactory,
            IMessageDetailSectionsFactory detailSectionsFactory,
            IMessageThreadCreator messageThreadCreator,
            IQueryHandler queryHandler,
            ICommandHandler commandHandler)
        {
            _messagingApiClient = messagingApiClient;
            _messageThreadProviderFactory = messageThreadProviderFactory;
            _detailSectionsFactory = detailSectionsFactory;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _messageThreadCreator = messageThreadCreator;
            _socialApiClient = socialApiClient;
        }

        /// <summary>
        /// Page of threads for the inbox; unlike the participant calls, the page size here is the
        /// caller's take, 20 by default.
        /// </summary>
        public async Task<QueryResult<List<InboxMessageThreadDto>>> GetMessageThreadsAsync(int skip = 0, int take = 20, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _messagingApiClient.GetMessageThreads(skip, take, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// skip is an item offset, not a page number, and the take is always NumberOfItemsToFetch
        /// (21).
        /// </summary>
        public async Task<QueryResult<List<UserProfileSummary>>> GetParticipantsAsync(int messageThreadId, int skip, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _messagingApiClient.GetParticipants(messageThreadId, skip, NumberOfItemsToFetch, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Requests from offset 0 with int.MaxValue as the take, so the whole participant list
        /// comes back in one call rather than in pages.
        /// </summary>
        public async Task<QueryResult<List<UserProfileSummary>>> GetAllParticipantsAsync(int messageThreadId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _messagingApiClient.GetParticipants(messageThreadId, 0, int.MaxValue, cancellationToken))
                .ConfigureAwait(false);
        }

        public async Task<QueryResult<ParticipantsInThreadSummaryDto>> GetThreadParticipantsSummaryAsync(int messageThreadId, CancellationToken? cancellationToken = default)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _messagingApiClient.GetThreadParticipantsSummary(messageThreadId, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// The provider is initialized for the thread before it is returned, so callers receive one
        /// that has already run Initialize.
        /// </summary>
        public async Task<IMessageThreadProvider> GetMessageThreadProviderAsync(
            int messageThreadId,
            CancellationToken? cancellationToken = default)
        {
            var provider = _messageThreadProviderFactory.CreateProvider();
            await provider.Initialize(messageThreadId, cancellationToken).ConfigureAwait(false);
            return provider;
        }

        /// <summary>
        /// The requester object supplies the thread id and also receives the outcome: each return
        /// path makes one callback to it, either TitleCouldNotBeChanged or TitleHasBeenChanged.
        /// </summary>
        public async Task<CommandResult> ChangeTitleAsync(string newTitle, IMessageThreadTitleChangeRequest messageThreadTitleChangeRequest, CancellationToken? cancellationToken = default)
        {
            // Blank or whitespace-only titles are refused before any remote call, and the failed
            // CommandResult is built locally.
            if (string.IsNullOrWhiteSpace(newTitle))
            {
                messageThreadTitleChangeRequest.TitleCouldNotBeChanged("New title cannot be blank");
                return new CommandResult {IsSuccess = false};
            }
            
            var result = await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.ChangeMessageThreadTitle(newTitle, messageThreadTitleChangeRequest.ThreadId, cancellationToken))
                .ConfigureAwait(false);
            // The requester is told the title changed only when the command succeeded; otherwise
            // it is told the title could not be changed.
            if (!result.IsSuccess)
            {
                messageThreadTitleChangeRequest.TitleCouldNotBeChanged("Title could not be changed");
                return result;
            }
            messageThreadTitleChangeRequest.TitleHasBeenChanged(newTitle);
            return result;
        }

        /// <summary>
        /// Fetches the raw details DTO and lets the sections factory turn it into a list of
        /// sections. GetMessageInfoAsync relies on that list's order: it treats index 1 as the
        /// participants section and index 0 as removable when empty.
        /// </summary>
        public async Task<QueryResult<List<MessageDetailsParticipantSection>>> GetMessageDetailsAsync(int threadId, int messageId, CancellationToken? cancellationToken = default)
        {
            var resultDto = await _queryHandler.HandleRemoteQueryAsync(() => _messagingApiClient.GetInstantMessageDetails(threadId, messageId, cancellationToken)).ConfigureAwait(false);

            if (resultDto.IsSuccess && resultDto.Data != null)
            {
                var resultDetailsList = _detailSectionsFactory.CreateItem(resultDto.Data);
                return _queryHandler.FromResult(resultDetailsList);
            }

            // A failed call, or a success with null data, is passed to FromResult with both type
            // arguments, so callers get the section-list result type on both paths.
            return _queryHandler.FromResult<InstantMessageDetailsDto, List<MessageDetailsParticipantSection>>(resultDto);
        }

        public async Task<QueryResult<List<MessageDetailsParticipantSection>>> GetMessageInfoAsync(int threadId, int messageId, int page = 0, CancellationToken? cancellationToken = default)
        {
            //Perform the calls in parallel to minimize time taken between the call and having the result ready
            var getMessageDetails = GetMessageDetailsAsync(threadId, messageId, cancellationToken);
            // page is zero-based: page 0 skips 0 and page 1 skips 21.
            var getParticipants = GetParticipantsAsync(threadId, page * NumberOfItemsToFetch, cancellationToken);
            await Task.WhenAll(getMessageDetails, getParticipants).ConfigureAwait(false);

            // Both tasks have completed by this point, so these awaits only unwrap their results.
            var messageDetailsResult = await getMessageDetails;
            var participantsResult = await getParticipants;

            // Only the second section is rebuilt, and only when the details call succeeded with at
            // least two sections and the participants call succeeded with data.
            if (messageDetailsResult.IsSuccess && messageDetailsResult.Data.Count > 1
                && participantsResult.IsSuccess && participantsResult.Data != null)
            {
                // Whatever the factory put in section 1 is discarded and replaced by the fetched
                // page of participants, with each participant's Name copied into DisplayName.
                messageDetailsResult.Data[1].Clear();

                foreach (var participant in participantsResult.Data)
                {
                    messageDetailsResult.Data[1].Add(new MessageDetailsParticipant
                    {
                        Id = participant.Id,
                        DisplayName = participant.Name,
                        ImageUrl = participant.ImageUrl
                    });
                }

                // An empty first section is dropped, which moves the participants section to index
                // 0; for example, sections [empty, 21 participants] become a single section of 21.
                if (!messageDetailsResult.Data[0].Any())
                {
                    messageDetailsResult.Data.RemoveAt(0);
                }
            }

            // If the details call failed, or the participants call failed or returned no data, the
            // details result comes back untouched.
            return messageDetailsResult;
        }

        public async Task<CommandResult> ArchiveMessageThreadAsync(int threadId, CancellationToken? cancellationToken = default)
        {
            var result = await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.ArchiveMessageThread(threadId, cancellationToken))
                .ConfigureAwait(false);
            return result;
        }

        /// <summary>
        /// Recipient search goes to the social API client rather than the messaging client, and
        /// skip and take are passed through unchanged.
        /// </summary>
        public async Task<QueryResult<RecipientSuggestionDto>> SuggestRecipientsAsync(string searchTerm, int skip, int take,
            CancellationToken? cancellationToken = default)
        {
            return await _queryHandler
                .HandleRemoteQueryAsync(() =>
                    _socialApiClient.SuggestRecipients(searchTerm, skip, take, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Creation is delegated to the thread creator rather than the API client, but it is still
        /// wrapped as a query so its int result arrives in a QueryResult. This method accepts no
        /// cancellation token.
        /// </summary>
        public async Task<QueryResult<int>> CreateMessageThreadForRecipientAsync(IEnumerable<int> userIds)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _messageThreadCreator.CreateMessageThreadForRecipient(userIds)).ConfigureAwait(false);
        }
        
        
        /// <summary>
        /// Each participant and admin change below wraps the user ids and the thread id in a
        /// request DTO and sends it as one remote command. The add methods take a list of users;
        /// the remove methods take a single user.
        /// </summary>
        public async Task<CommandResult> AddParticipantsAsync(List<int> userIds, int threadId, CancellationToken? cancellationToken = default)
        {
            var requestDto = new AddMessageThreadParticipantsRequestDto
            {
                ThreadId = threadId,
                UserIds = userIds
            };

            return await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.AddParticipants(requestDto, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> RemoveParticipantAsync(int userId, int threadId, CancellationToken? cancellationToken = default)
        {
            var requestDto = new RemoveMessageThreadParticipantRequestDto
            {
                ThreadId = threadId,
                UserId = userId
            };

            return await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.RemoveParticipant(requestDto, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> AddAdminsAsync(List<int> userIds, int threadId, CancellationToken? cancellationToken = default)
        {
            var requestDto = new AddMessageThreadAdminsRequestDto
            {
                ThreadId = threadId,
                UserIds = userIds
            };

            return await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.AddThreadAdmins(requestDto, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> RemoveAdminAsync(int userId, int threadId, CancellationToken? cancellationToken = default)
        {
            var requestDto = new RemoveMessageThreadAdminRequestDto
            {
                ThreadId = threadId,
                UserId = userId
            };

            return await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.RemoveMessageAdmin(requestDto, cancellationToken)).ConfigureAwait(false);
        }
    }
}
