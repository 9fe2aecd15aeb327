/*
 * Describes a post comment as exposed to clients: author, body, attachments, likes, visibility and
 * removal details.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Users;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto
{
    public interface IPostCommentDto
    {
        UserProfileSummary RemovedBy { get; set; }
        DateTime? RemovedDateTime { get; set; }
        bool IsPublic { get; set; }
        int LikeCount { get; set; }
        bool IsLikedByViewer { get; set; }
        IList<PostAttachment> Attachments { get; set; }
        string Body { get; set; }
        UserProfileSummary Author { get; set; }
        DateTime Created { get; set; }
        int CommentId { get; set; }
        bool IsAuthor { get; set; }
        /// <summary>
        /// JsonIgnore keeps AbuseReportType out of Newtonsoft.Json output and input, so it has to
        /// be set in code rather than read from JSON.
        /// </summary>
        [JsonIgnore]
        AbuseReportType AbuseReportType { get; set; }
    }
}
