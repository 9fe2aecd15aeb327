/*
 * Header data for viewing a user's profile: images, name, info lines, photos and connections, plus
 * flags for what the viewer may do and the connection state between them.
 */
using System.Collections;
using System.Collections.Generic;
using Loop.Core.Users;

namespace Loop.Core.Social.Dto
{
    public class UserProfilePageSummary
    {
        public int ProfileId { get; set; }
        public string ProfileImageUrl { get; set; }
        public string CoverImageUrl { get; set; }
        public string DisplayName { get; set; }
        public IEnumerable<ProfileInfoDetail> InfoDetails { get; set; }
        public IEnumerable<string> PhotoImageUrls { get; set; }
        /// <summary>
        /// Connection summaries and full connection records are held in two separate sequences.
        /// </summary>
        public IEnumerable<UserProfileSummary> ConnectionsSummary { get; set; }
        public IEnumerable<ApiConnection> Connections { get; set; }
        public bool CanPost { get; set; }
        public bool CanConnect { get; set; }
        public bool ConnectionRequested { get; set; }
        public bool ConnectionPending { get; set; }
        public bool IsBlocked { get; set; }
        public int? ConnectionId { get; set; }
        public bool CanModerate { get; set; }
    }
}
