/*
 * Comment data shared by profile and page post comments: removal details, visibility, likes,
 * attachments, body, author and authorship flag.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    public class PostCommentDto : IPostCommentDto
    {
        public UserProfileSummary RemovedBy { get; set; }
        public DateTime? RemovedDateTime { get; set; }
        public bool IsPublic { get; set; }
        public int LikeCount { get; set; }
        public bool IsLikedByViewer { get; set; }
        public IList<PostAttachment> Attachments { get; set; }
        public string Body { get; set; }
        public UserProfileSummary Author { get; set; }
        public DateTime Created { get; set; }
        public int CommentId { get; set; }
        public bool IsAuthor { get; set; }

        /// <summary>
        /// Virtual so subclasses can set their own default abuse report category; here it starts at
        /// the enum's default value.
        /// </summary>
        public virtual AbuseReportType AbuseReportType { get; set; }
    }
}
