/*
 * Wraps social and messaging API calls for abuse reporting in the query and command handlers,
 * which turn each remote call into a QueryResult or CommandResult. The description methods fetch
 * text about the reported item from the social client. ReportUserAsync and ReportPostAsync send
 * reports through the messaging client. ContactStaffAsync first creates a staff thread and then
 * sends the images into it. Each call is handed over as a lambda so the handler runs it, and the
 * cancellation token, possibly null, is passed through unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.AbuseReporting
{
    /// <summary>
    /// Describes reported content through the social API and files reports and staff contacts
    /// through the messaging API's safeguarding routes.
    /// </summary>
    public class AbuseReportService : IAbuseReportService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IMessagingApiClient _messagingApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;

        public AbuseReportService(ISocialApiClient socialApiClient, IMessagingApiClient messagingApiClient,
            IQueryHandler queryHandler, ICommandHandler commandHandler)
        {
            _socialApiClient = socialApiClient;
            _messagingApiClient = messagingApiClient;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
        }

        /// <summary>
        /// Each description method differs only in the client call and the id it passes, and they
        /// all share the AbuseReportingDescriptionDto result.
        /// </summary>
        public Task<QueryResult<AbuseReportingDescriptionDto>> GetUserDescriptionAsync(int abuserId, CancellationToken? cancellationToken = default) =>
            _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetUserDescription(abuserId, cancellationToken));

        public Task<QueryResult<AbuseReportingDescriptionDto>> GetGroupPostDescriptionAsync(int reportId, CancellationToken? cancellationToken = default) =>
            _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetGroupPostReportDescription(reportId, cancellationToken));

        public Task<QueryResult<AbuseReportingDescriptionDto>> GetGroupPostCommentDescriptionAsync(int groupPostCommentId, CancellationToken? cancellationToken = default) =>
            _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetGroupPostCommentReportDescription(groupPostCommentId, cancellationToken));

        public Task<QueryResult<AbuseReportingDescriptionDto>> GetProfilePostDescriptionAsync(int reportId, CancellationToken? cancellationToken = default) =>
            _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetProfilePostReportDescription(reportId, cancellationToken));

        public Task<QueryResult<AbuseReportingDescriptionDto>> GetProfilePostCommentDescriptionAsync(int profilePostCommentId, CancellationToken? cancellationToken = default) =>
            _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetProfilePostCommentReportDescription(profilePostCommentId, cancellationToken));

        public Task<QueryResult<AbuseReportingDescriptionDto>> GetPagePostDescriptionAsync(int pagePostId, CancellationToken? cancellationToken = default) =>
            _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPagePostReportDescription(pagePostId, cancellationToken));

        public Task<QueryResult<AbuseReportingDescriptionDto>> GetPagePostCommentDescriptionAsync(int pagePostCommentId, CancellationToken? cancellationToken = default) =>
            _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetPagePostCommentReportDescription(pagePostCommentId, cancellationToken));

        /// <summary>
        /// profileToReportId may be left null and is passed to the client as it is.
        /// </summary>
        public Task<CommandResult> ReportUserAsync(string reportMessage, int? profileToReportId = default, CancellationToken? cancellationToken = default) =>
            _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.ReportUser(reportMessage, profileToReportId, cancellationToken));

        /// <summary>
        /// profileId is the reported post's (or comment's) id; profileToReportId is its author.
        /// </summary>
        public Task<CommandResult> ReportPostAsync(string reportMessage, int profileId, int profileToReportId, AbuseReportType reportType,
            CancellationToken? cancellationToken = default) =>
            _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.ReportPost(reportMessage, profileToReportId, profileId, reportType, cancellationToken));

        /// <summary>
        /// The message opens a thread with the staff; the images follow in that thread.
        /// </summary>
        public async Task<CommandResult<InstantMessage[]>> ContactStaffAsync(string reportMessage, IEnumerable<MessageImage> images,
            CancellationToken? cancellationToken = default)
        {
            // Creating the thread must finish first because every image message needs its
            // ThreadId.
            var thread = await _commandHandler.HandleRemoteCommandAsync(() => _messagingApiClient.ContactStaff(reportMessage, cancellationToken)).ConfigureAwait(false);
            // A failed call and a success with no data both stop here, so no images are sent.
            if (!thread.IsSuccess || thread.Data == null)
            {
                // The thread result is turned into a CommandResult of InstantMessage[] so the
                // method keeps one return type on every path.
                return _commandHandler.FromResult<NewThreadCreationDto, InstantMessage[]>(thread);
            }

            // Task.WhenAll starts all image sends together, so they may complete in any order, and
            // the handler receives the whole batch. With no images the array is empty. If any send
            // fails, WhenAll faults, and the handler decides how that becomes the result. images
            // must not be null, because Select throws when the handler runs the lambda.
            return await _commandHandler.HandleRemoteCommandAsync(() => Task.WhenAll(images.Select(image => _messagingApiClient.SendImageMessage(thread.Data.ThreadId, image, cancellationToken)))).ConfigureAwait(false);
        }
    }
}
