/*
 * Defines a comment record stored in a SQLite table keyed by ID, plus a smaller update shape. The
 * comment builds two like-count texts from NumberOfLikes and LikedByUser, and it counts as equal
 * to another comment by ID alone.
 */
using System;
using SQLite;
using System.Collections.Generic;
using Loop.Core.Social.Dto.Interfaces;

namespace Loop.Core.Social.Dto
{
    public class ApiComment : IApiComment, IEquatable<ApiComment>
    {
        [PrimaryKey]
        public int ID { get; set; }

        public DateTime PostedOnUtc { get; set; }

        public string Content { get; set; }

        public int NumberOfLikes { get; set; }

        public bool LikedByUser { get; set; }

        public int ParentPostID { get; set; }

        public string AuthorProfileImageURL { get; set; }

        /// <summary>
        /// [Ignore] keeps these collections out of the SQLite table, so they exist only in memory.
        /// </summary>
        [Ignore]
        public IEnumerable<string> PhotoURLs { get; set; }

        [Ignore]
        public IEnumerable<AttachedFile> AttachedFiles { get; set; }

        public bool Removed { get; set; }

        public string RemovalText { get; set; }

        public string AuthorUsername { get; set; }

        public string AuthorTitle { get; set; }

        public int AuthorProfileID { get; set; }

        public bool CurrentUserIsBlocked { get; set; }

        public string BlockMessage { get; set; }

        /// <summary>
        /// Returns empty unless NumberOfLikes is above zero. Otherwise it joins an optional "You
        /// and " prefix, the count as "1 person" or "N people", and a closing phrase. For example,
        /// LikedByUser true with 3 likes starts "You and 3 people".
        /// </summary>
        public string GetLikesStringDetailed()
        {
            string likeString = "";
            if (NumberOfLikes > 0)
            {
                if (LikedByUser)
                    likeString += "You and ";
                if (NumberOfLikes == 1)
                    likeString += "1 person ";
                else if (NumberOfLikes > 1)
                    likeString += NumberOfLikes + " people ";
                likeString += " like this.";
            }
            return likeString;
        }

        /// <summary>
        /// Gives "1 Like", or "N Likes" when N is above one, and empty for zero or below.
        /// </summary>
        public string GetLikesString()
        {
            if (NumberOfLikes == 1)
                return "1 Like";
            else if (NumberOfLikes > 1)
                return NumberOfLikes + " Likes";
            return string.Empty;
        }

        /// <summary>
        /// Compares IDs only, and other must not be null because it is read directly.
        /// </summary>
        public bool Equals(ApiComment other)
        {
            return ID == other.ID;
        }
    }

    public class ApiCommentUpdate : IApiCommentUpdate
    {
        public string Content { get; set; }
        public int ParentPostID { get; set; }
        public IEnumerable<AttachedImage> AttachedImages { get; set; }
    }
}
