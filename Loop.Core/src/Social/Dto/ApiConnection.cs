/*
 * A connection record that is read from JSON and can also serve as a search item, a user model and
 * a profile item. Id, Name and ImageUrl take their values from the JSON keys id, displayName and
 * profileImageUrl, and the other properties are matched by their own names. ToProfileSummary maps
 * a connection to an ApiProfileSummary, and ApiConnectionResponse wraps one connection together
 * with a flag.
 */
using System;
using Loop.Core.Common;
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;
using Loop.Core.Social.Dto.Converters;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.Dto.Interfaces;
using Loop.Core.Utility;
using Loop.Core.Users;
using Newtonsoft.Json;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class ApiConnection : IApiConnection, IGlobalSearchItem, IEquatable<ApiConnection>, IUserModel, IGlobalSearchProfileItem
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("displayName")]
        public string Name { get; set; }

        [JsonProperty("profileImageUrl")]
        public string ImageUrl { get; set; }

        public string Message { get; set; }

        public ConnectionStatus Status { get; set; }

        public DateTime SentOnUtc { get; set; }

        public int MutualConnections { get; set; }

        public int ConnectedProfileID { get; set; }
        public string Title { get; set; }
        public bool CurrentUserIsBlocked { get; set; }

        public bool IsCollegeAccount { get; set; }

        public string BlockMessage { get; set; }

        public bool IsPublic { get; set; }

        /// <summary>
        /// A null, empty or whitespace-only URL counts as no image, and HasAvatar below applies the
        /// same test.
        /// </summary>
        public bool HasImage => !String.IsNullOrWhiteSpace(ImageUrl);

        public bool HasAvatar => !String.IsNullOrWhiteSpace(ImageUrl);
        public bool IsSelected { get; set; }
        public bool IsModerator { get; set; }
        public int SingleCustomerId { get; set; }
        /// <summary>
        /// It is get-only and starts as false, so it is false on every instance.
        /// </summary>
        public bool CanAccessAdminPanel { get; } = false;

        public MainMenuItemType MainMenuItemType { get; set; }

        /// <summary>
        /// A null other gives false, because other?.Id is then null and never equals an int,
        /// including 0.
        /// </summary>
        public bool Equals(ApiConnection other)
        {
            // When both Ids are 0, records are compared by ConnectedProfileID instead. For
            // example, Id 0 with ConnectedProfileID 7 on both sides gives true, while 7 against 8
            // gives false.
            if (Id == 0 && other?.Id == 0)
                return ConnectedProfileID == other.ConnectedProfileID;
            return Id == other?.Id;
        }

        /// <summary>
        /// Copies the identity, display and count fields, and Status becomes ConnectionStatus.
        /// CurrentUserIsBlocked, BlockMessage and the flag properties are not copied, so they keep
        /// their defaults on the summary.
        /// </summary>
        public static ApiProfileSummary ToProfileSummary(ApiConnection connection)
        {
            var profileItem = new ApiProfileSummary()
            {
                Id = connection.Id,
                Name = connection.Name,
                ImageUrl = connection.ImageUrl,
                ConnectedProfileID = connection.ConnectedProfileID,
                MutualConnections = connection.MutualConnections,
                Title = connection.Title,
                ConnectionStatus = connection.Status
            };

            return profileItem;
        }
    }

    [Preserve(AllMembers = true)]
    public class ApiConnectionResponse
    {
        public ApiConnection Connection { get; set; }
        public bool NoMutualCustomerOrConnected { get; set; }
    }
}
