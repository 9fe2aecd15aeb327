/*
 * Declares abuse reporting. Queries load a description DTO for a user, a group post or comment, a
 * profile post or comment, or a page post or comment. Commands report a user or a post and contact
 * staff with a message and images.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.AbuseReporting
{
    public interface IAbuseReportService
    {
        Task<QueryResult<AbuseReportingDescriptionDto>> GetUserDescriptionAsync(
            int abuserId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// This parameter is named reportId here and in GetProfilePostDescriptionAsync, while the
        /// comment and page queries name the content's own id.
        /// </summary>
        Task<QueryResult<AbuseReportingDescriptionDto>> GetGroupPostDescriptionAsync(
            int reportId, CancellationToken? cancellationToken = default);
            
        Task<QueryResult<AbuseReportingDescriptionDto>> GetGroupPostCommentDescriptionAsync(
            int groupPostCommentId, CancellationToken? cancellationToken = default);

        Task<QueryResult<AbuseReportingDescriptionDto>> GetProfilePostDescriptionAsync(
            int reportId, CancellationToken? cancellationToken = default);

        Task<QueryResult<AbuseReportingDescriptionDto>> GetProfilePostCommentDescriptionAsync(
            int profilePostCommentId, CancellationToken? cancellationToken = default);

        Task<QueryResult<AbuseReportingDescriptionDto>> GetPagePostDescriptionAsync(
            int pagePostId, CancellationToken? cancellationToken = default);

        Task<QueryResult<AbuseReportingDescriptionDto>> GetPagePostCommentDescriptionAsync(
            int pagePostCommentId, CancellationToken? cancellationToken = default);

        /// <summary>
        /// The profile to report may be left null, and the result carries no data.
        /// </summary>
        Task<CommandResult> ReportUserAsync(string reportMessage, int? profileToReportId = default, 
            CancellationToken? cancellationToken = default);

        /// <summary>
        /// Unlike ReportUserAsync, both profile ids are required here, and the kind of report is
        /// given as an AbuseReportType.
        /// </summary>
        Task<CommandResult> ReportPostAsync(string reportMessage, int profileId, int profileToReportId,
            AbuseReportType reportType, CancellationToken? cancellationToken = default);
            
        /// <summary>
        /// On success, the result carries an InstantMessage array.
        /// </summary>
        Task<CommandResult<InstantMessage[]>> ContactStaffAsync(string reportMessage,
            System.Collections.Generic.IEnumerable<MessageImage> images, CancellationToken? cancellationToken = default);
    }
}
