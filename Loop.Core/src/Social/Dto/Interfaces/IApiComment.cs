/*
 * Describes a comment as returned by the API: its content, photo and file attachments, like state,
 * parent post, author details, and removal and blocking fields.
 */
using System;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IApiComment
    {
        int ID { get; set; }
        DateTime PostedOnUtc { get; set; }
        string Content { get; set; }
        int NumberOfLikes { get; set; }
        bool LikedByUser { get; set; }
        int ParentPostID { get; set; }
        IEnumerable<string> PhotoURLs { get; set; }
        IEnumerable<AttachedFile> AttachedFiles { get; set; }
        bool Removed { get; set; }
        string RemovalText { get; set; }
        string AuthorUsername { get; set; }
        string AuthorTitle { get; set; }
        int AuthorProfileID { get; set; }
        string AuthorProfileImageURL { get; set; }
        /// <summary>
        /// CurrentUserIsBlocked pairs with BlockMessage, the same pair that IApiPost and
        /// IApiProfilePreview carry.
        /// </summary>
        bool CurrentUserIsBlocked { get; set; }
        string BlockMessage { get; set; }
    }
}
