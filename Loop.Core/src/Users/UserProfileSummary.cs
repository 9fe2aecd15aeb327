/*
 * Summarises a user profile for lists, search results and admin checks. When it is deserialised
 * from JSON, Name is read from "displayName" and IsThreadAdmin from "IsAdmin". Two summaries are
 * equal when their Ids match, so sets and lookups treat profiles with the same Id as one user
 * whatever their other fields hold.
 */
using Loop.Core.Common.Enums;
using Loop.Core.Common.Search;
using Newtonsoft.Json;

namespace Loop.Core.Users
{
    public class UserProfileSummary : IUserAdminInfo, IUserModel, IGlobalSearchProfileItem, IGlobalSearchItem
    {
        public string ImageUrl { get; set; }
        [JsonProperty("displayName")]
        public string Name { get; set; }
        public int Id { get; set; }
        public int MutualConnections { get; set; }
        /// <summary>
        /// HasImage and HasAvatar apply the same test, so a URL made only of whitespace counts as
        /// having no image.
        /// </summary>
        public bool HasImage => !string.IsNullOrWhiteSpace(ImageUrl);
        public bool HasAvatar => !string.IsNullOrWhiteSpace(ImageUrl);
        public bool IsSelected { get; set; }
        public bool IsPremiumAdmin { get; set; }
        public bool IsModerator { get; set; }
        public int SingleCustomerId { get; set; }
        public bool IsDeleted { get; set; }

        [JsonProperty("IsAdmin")]
        public bool IsThreadAdmin { get; set; }

        /// <summary>
        /// Access to the admin panel follows only the moderator flag; IsPremiumAdmin plays no part
        /// in it.
        /// </summary>
        public bool CanAccessAdminPanel => IsModerator;
        public bool IsOrganisationPageAdmin { get; set; }

        public override bool Equals(object obj)
        {
            if (obj is null) return false;

            var profile = obj as UserProfileSummary;

            return profile is UserProfileSummary && this.Id == profile.Id;
        }

        public override int GetHashCode()
        {
            // Hashes on Id alone so that the hash agrees with Equals.
            return Id.GetHashCode();
        }

        public MainMenuItemType MainMenuItemType { get; set; } = MainMenuItemType.NotSet;
    }
}
