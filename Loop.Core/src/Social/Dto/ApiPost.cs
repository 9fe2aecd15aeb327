/*
 * Post records. ApiPost holds a post's content, counts, author, timeline owner and attachments,
 * and its comments are read through ApiCommentConverter into IApiComment items. ApiPostPhoto is a
 * sqlite-net row with an auto-numbered key.
 */
using System;
using System.Collections.Generic;
using Loop.Core.Social.Dto.Converters;
using Loop.Core.Social.Dto.Interfaces;
using Loop.Core.Utility;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class ApiPost : IApiPost, IApiItem, IEquatable<ApiPost>
    {
        public int ID { get; set; }
        public DateTime PostedOnUtc { get; set; }
        public string Content { get; set; }
        public bool PartialContent { get; set; } // Indicates whether the content has been cut off
        public int NumberOfLikes { get; set; }
        public bool LikedByUser { get; set; }

        public int NumberOfComments { get; set; }
        public bool Removed { get; set; }

        public string RemovalText { get; set; }

        /// <summary>
        /// Json.NET cannot create interface elements itself, so this property is read through
        /// ApiCommentConverter.
        /// </summary>
        [JsonConverter(typeof(ApiCommentConverter))]
        public IEnumerable<IApiComment> LatestComments { get; set; }

        public IEnumerable<string> PhotoURLs { get; set; }
        public IEnumerable<AttachedFile> AttachedFiles { get; set; }

        public string AuthorProfileImageURL { get; set; }
        public string AuthorDisplayName { get; set; }
        public string AuthorTitle { get; set; }
        public int AuthorProfileId { get; set; }
        public int TimelineOwnerID { get; set; }
        public string TimelineOwnerName { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public string BlockMessage { get; set; }

        public bool CommentsDisabled { get; set; }

        /// <summary>
        /// Posts are equal when their IDs match; content and counts are ignored.
        /// </summary>
        public bool Equals(ApiPost other)
        {
            return ID == other.ID;
        }
    }

    [Preserve(AllMembers = true)]
    public class ApiPostPhoto
    {
        /// <summary>
        /// Because this is an auto-increment primary key, sqlite-net assigns ID on insert.
        /// </summary>
        [SQLite.AutoIncrement, SQLite.PrimaryKey]
        public int ID { get; set; }

        public int PostID { get; set; }

        public string URL { get; set; }
    }
}
