/*
 * Declares inbox and thread-management operations: paging threads and participants, reading a
 * thread's participant summary and message details, changing the title, archiving, suggesting
 * recipients, creating a thread for user ids, and adding or removing participants and admins.
 * Every result except one is wrapped in QueryResult or CommandResult.
 * GetMessageThreadProviderAsync instead hands back an IMessageThreadProvider directly, which then
 * serves the single thread.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages.ThreadProviders;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages
{
    public interface IMessageThreadService
    {
        /// <summary>
        /// When skip and take are omitted, the defaults request the first 20 threads.
        /// </summary>
        Task<QueryResult<List<InboxMessageThreadDto>>> GetMessageThreadsAsync(int skip = 0, int take = 20, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Takes a skip offset but no take, so the page size is left to the implementation.
        /// GetAllParticipantsAsync takes neither.
        /// </summary>
        Task<QueryResult<List<UserProfileSummary>>> GetParticipantsAsync(int messageThreadId, int skip, CancellationToken? cancellationToken = null);
        Task<QueryResult<List<UserProfileSummary>>> GetAllParticipantsAsync(int messageThreadId, CancellationToken? cancellationToken = null);
        Task<QueryResult<ParticipantsInThreadSummaryDto>> GetThreadParticipantsSummaryAsync(int messageThreadId, CancellationToken? cancellationToken = null);
        Task<IMessageThreadProvider> GetMessageThreadProviderAsync(int messageThreadId, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Besides the returned CommandResult, the request argument exposes ThreadId and the two
        /// callbacks TitleHasBeenChanged and TitleCouldNotBeChanged.
        /// </summary>
        Task<CommandResult> ChangeTitleAsync(string newTitle, IMessageThreadTitleChangeRequest messageThreadTitleChangeRequest, CancellationToken? cancellationToken = null);
        Task<QueryResult<List<MessageDetailsParticipantSection>>> GetMessageDetailsAsync(int threadId, int messageId, CancellationToken? cancellationToken = null);
        /// <summary>
        /// Adds a page argument that defaults to 0, which GetMessageDetailsAsync does not have,
        /// though both return the same section list.
        /// </summary>
        Task<QueryResult<List<MessageDetailsParticipantSection>>> GetMessageInfoAsync(int threadId, int messageId, int page = 0, CancellationToken? cancellationToken = null);
        Task<CommandResult> ArchiveMessageThreadAsync(int threadId, CancellationToken? cancellationToken = null);
        Task<QueryResult<RecipientSuggestionDto>> SuggestRecipientsAsync(string searchTerm, int skip, int take, CancellationToken? cancellationToken = null);
        /// <summary>
        /// This is the only member here without a cancellation token; it yields an int inside the
        /// QueryResult.
        /// </summary>
        Task<QueryResult<int>> CreateMessageThreadForRecipientAsync(IEnumerable<int> userIds);
        /// <summary>
        /// Additions take a list of user ids, while removals take a single user id; participants
        /// and admins follow the same split.
        /// </summary>
        Task<CommandResult> AddParticipantsAsync(List<int> userIds, int threadId, CancellationToken? cancellationToken = null);
        Task<CommandResult> RemoveParticipantAsync(int userId, int threadId, CancellationToken? cancellationToken = null);
        Task<CommandResult> AddAdminsAsync(List<int> userIds, int threadId, CancellationToken? cancellationToken = null);
        Task<CommandResult> RemoveAdminAsync(int userId, int threadId, CancellationToken? cancellationToken = null);
    }
}
