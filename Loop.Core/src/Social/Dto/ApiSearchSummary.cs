/*
 * A single search result that can stand for a profile, a page or a group, told apart by
 * ResultType. Id and ImageUrl come from the JSON keys itemId and imageUrl. The one ProfileCount
 * value backs MutualConnections, Followers and Members, so each interface reads the same number.
 */
using System;
using Loop.Core.Common;
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Utility;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class ApiSearchSummary: IEquatable<ApiSearchSummary>, IGlobalSearchGroupItem, IGlobalSearchItem, IGlobalSearchPageItem, IGlobalSearchProfileItem
    {
        [JsonProperty("itemId")]
        public int Id { get; set; }

        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }
        public string Name { get; set; }
        public string Content { get; set; }
        public LuceneSearchableType ResultType { get; set; }

        public bool HasImage => !String.IsNullOrWhiteSpace(ImageUrl);

        #region IGlobalSearchPageItem

        public int ProfileCount { get; set; }
        public ConnectionStatus ProfileConnectionStatus { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public string BlockMessage { get; set; }
        public string Blocked { get; set; }
        public string ProfileTitle { get; set; }

        public int MutualConnections => ProfileCount;
        public int Followers => ProfileCount;
        #endregion

        #region IGlobalSearchGroupItem

        /// <summary>
        /// Read from the groupIsPrivate JSON key.
        /// </summary>
        [JsonProperty("groupIsPrivate")]
        public bool Private { get; set; }
        public GroupMembershipStatus GroupMembershipStatus { get; set; }
        public int Members => ProfileCount;

        #endregion

        public bool IsMyPage { get; set; }

        #region IGlobalSearchEventItem

        public bool EventUserIsAttending { get; set; }

        #endregion


        /// <summary>
        /// A match needs both Id and ResultType to agree, so a profile and a group that share Id 12
        /// stay distinct.
        /// </summary>
        public bool Equals(ApiSearchSummary other)
        {
            return Id == other.Id && ResultType == other.ResultType;
        }
    }
}
