/*
 * Messaging API built on the base client. It pages inbox threads and participants with skip and
 * take, loads threads and older messages, and sends text or image messages. It also creates,
 * renames, archives and marks threads read, and manages participants and admins. A further group
 * covers anonymous threads, user and post reports, and contacting staff.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Http
{
    public interface IMessagingApiClient : IBaseApiClient
    {
        /// <summary>
        /// With the defaults skip 0 and take 20 this asks for the first 20 threads; skip 20, take
        /// 20 asks for the next 20.
        /// </summary>
        Task<List<InboxMessageThreadDto>> GetMessageThreads(int skip = 0, int take = 20, CancellationToken? cancellationToken = null);

        Task<List<UserProfileSummary>> GetParticipants(int messageThreadId, int skip, int take, CancellationToken? cancellationToken = null);

        Task<ParticipantsInThreadSummaryDto> GetThreadParticipantsSummary(int messageThreadId, CancellationToken? cancellationToken = null);

        Task<InstantMessageThreadSummary> GetMessageThread(int messageThreadId, int numberOfMessages, CancellationToken? cancellationToken = null);

        /// <summary>
        /// Paging is anchored on a message id rather than on skip, so callers pass the oldest
        /// message id they already hold.
        /// </summary>
        Task<InstantMessageThreadSummary> GetOlderMessages(int messageThreadId, int oldestMessageId, int numberOfMessages, CancellationToken? cancellationToken = null);

        Task<InstantMessage> SendMessage(int messageThreadId, InstantMessage instantMessage, CancellationToken? cancellationToken = null);

        Task<InstantMessage> SendImageMessage(int messageThreadId, MessageImage messageImage, CancellationToken? cancellationToken = null);

        Task<NewThreadCreationDto> CreateThread(NewThreadCreationRequestDto newThreadCreationRequest,
                                                       CancellationToken? cancellationToken = null);

        Task ChangeMessageThreadTitle(string newTitle, int messageThreadId, CancellationToken? cancellationToken = null);

        Task MessageHasBeenRead(int messageThreadId, CancellationToken? cancellationToken = null);

        Task<InstantMessageDetailsDto> GetInstantMessageDetails(int threadId, int messageId, CancellationToken? cancellationToken = null);

        Task ArchiveMessageThread(int threadId, CancellationToken? cancellationToken = null);


        /// <summary>
        /// Participant and admin changes each take a single request DTO rather than loose ids.
        /// </summary>
        Task AddParticipants(AddMessageThreadParticipantsRequestDto requestDto, CancellationToken? cancellationToken = null);
        Task RemoveParticipant(RemoveMessageThreadParticipantRequestDto requestDto, CancellationToken? cancellationToken = null);
        Task AddThreadAdmins(AddMessageThreadAdminsRequestDto requestDto, CancellationToken? cancellationToken = null);
        Task RemoveMessageAdmin(RemoveMessageThreadAdminRequestDto requestDto, CancellationToken? cancellationToken = null);

        // Anonymous Message
        Task<NewThreadCreationDto> CreateAnonymousThread(CancellationToken? cancellationToken = null);

        /// <summary>
        /// Unlike SendMessage and SendImageMessage, the anonymous sends return no InstantMessage.
        /// </summary>
        Task SendAnonymousMessage(int messageThreadId, InstantMessage instantMessage, CancellationToken? cancellationToken = null);

        Task SendAnonymousImageMessage(int messageThreadId, MessageImage messageImage, CancellationToken? cancellationToken = null);
        /// <summary>
        /// profileToReportId is optional here, whereas ReportPost requires a profile id, a post id
        /// and an AbuseReportType.
        /// </summary>
        Task ReportUser(string reportMessage, int? profileToReportId = null, CancellationToken? cancellationToken = null);

        Task ReportPost(string reportMessage, int profileToReportId, int postId, AbuseReportType abuseReportType,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// Returns the same NewThreadCreationDto type as CreateThread and CreateAnonymousThread.
        /// </summary>
        Task<NewThreadCreationDto> ContactStaff(string reportMessage, CancellationToken? cancellationToken = null);
    }
}
