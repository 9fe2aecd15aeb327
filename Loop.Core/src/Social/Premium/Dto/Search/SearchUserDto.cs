/*
 * Holds one user's numeric id, username, display name and image URL, the same members as
 * PremiumAdminDto.
 */
using Loop.Core.Users;

namespace Loop.Core.Social.Premium.Dto.Search
{
    public class SearchUserDto
    {
        public string ImageUrl { get; set; }
        public string DisplayName { get; set; }
        public string Username { get; set; }
        public int Id { get; set; }
    }
}
