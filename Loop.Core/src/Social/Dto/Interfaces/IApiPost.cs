/*
 * Describes a post as returned by the API: content, likes, comment count, latest comments, photos
 * and files, author and timeline owner details, and removal, blocking and comment-disabled fields.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IApiPost
    {
        int ID { get; set; }
        DateTime PostedOnUtc { get; set; }
        string Content { get; set; }
        int NumberOfLikes { get; set; }
        bool LikedByUser { get; set; }
        int NumberOfComments { get; set; }
        bool Removed { get; set; }
        string RemovalText { get; set; }
        /// <summary>
        /// LatestComments is a separate sequence from NumberOfComments, so its length need not
        /// match that count.
        /// </summary>
        IEnumerable<IApiComment> LatestComments { get; set; }
        IEnumerable<string> PhotoURLs { get; set; }
        IEnumerable<AttachedFile> AttachedFiles { get; set; }
        string AuthorProfileImageURL { get; set; }
        string AuthorDisplayName { get; set; }
        string AuthorTitle { get; set; }
        /// <summary>
        /// AuthorProfileId is cased differently from AuthorProfileID in IApiComment, so use the
        /// exact name when implementing either interface.
        /// </summary>
        int AuthorProfileId { get; set; }
        int TimelineOwnerID { get; set; }
        string TimelineOwnerName { get; set; }
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }
        bool CommentsDisabled { get; set; }
    }
}
