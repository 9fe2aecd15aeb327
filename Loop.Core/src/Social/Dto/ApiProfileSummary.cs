/*
 * A profile summary that serves as a search item, a user model and a preview. Only Name has a JSON
 * key mapping, to displayName. Equality is keyed on ConnectedProfileID. ToApiConnection converts
 * back to ApiConnection and is the counterpart of ApiConnection.ToProfileSummary.
 */
using System;
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.Dto.Interfaces;
using Loop.Core.Users;
using Loop.Core.Utility;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]    
    public class ApiProfileSummary : IApiProfileSummary, IApiProfilePreview, IGlobalSearchProfileItem, IGlobalSearchItem, IUserModel, IEquatable<ApiProfileSummary>
    {
        public int Id { get; set; }
        public string ImageUrl { get; set; }

        [JsonProperty("displayName")]
        public string Name { get; set; }
        public string Title { get; set; }
        public ConnectionStatus ConnectionStatus { get; set; }
        public int MutualConnections { get; set; }
        public int ConnectedProfileID { get; set; }
        public bool CurrentUserIsBlocked { get; set; }
        public bool IsCollegeAccount { get; set; }
        public string BlockMessage { get; set; }
        public bool IsAdmin { get; set; }
        public bool IsSelected { get; set; }

        public bool IsModerator { get; set; }
        public int SingleCustomerId { get; set; }
        /// <summary>
        /// It is get-only and starts as false, so it is false for every instance.
        /// </summary>
        public bool CanAccessAdminPanel { get; } = false;

        public MainMenuItemType MainMenuItemType { get; set; }

        public GroupUserOriginType AdminOrigin { get; set; }


        public GroupUserOriginType MemberOrigin { get; set; }

        public bool HasAvatar => HasImage;

        public bool HasImage => !String.IsNullOrWhiteSpace(ImageUrl);

        /// <summary>
        /// Unlike ApiConnection, Id is ignored here. Two summaries with ConnectedProfileID 5 are
        /// equal whatever their Ids, and a null other gives false.
        /// </summary>
        public bool Equals(ApiProfileSummary other)
        {
            if (other == null)
                return false;

            return ConnectedProfileID == other.ConnectedProfileID;
        }
        
        /// <summary>
        /// Copies the fields that ToProfileSummary sets, plus CurrentUserIsBlocked.
        /// IsCollegeAccount, BlockMessage, IsModerator and the rest stay at their defaults. A round
        /// trip through ToProfileSummary loses CurrentUserIsBlocked, because that method does not
        /// copy it.
        /// </summary>
        public static ApiConnection ToApiConnection(ApiProfileSummary profile)
        {
            var connectionItem = new ApiConnection()
            {
                Id = profile.Id,
                Name = profile.Name,
                ImageUrl = profile.ImageUrl,
                ConnectedProfileID = profile.ConnectedProfileID,
                MutualConnections = profile.MutualConnections,
                Title = profile.Title,
                Status = profile.ConnectionStatus,
                CurrentUserIsBlocked = profile.CurrentUserIsBlocked
            };

            return connectionItem;
        }
    }
}
