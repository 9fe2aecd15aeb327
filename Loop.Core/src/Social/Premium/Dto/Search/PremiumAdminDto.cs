/*
 * Holds one admin's numeric id, username, display name and image URL.
 */
using Loop.Core.Users;

namespace Loop.Core.Social.Premium.Dto.Search
{
    public class PremiumAdminDto
    {
        public string ImageUrl { get; set; }
        public string DisplayName { get; set; }
        public string Username { get; set; }
        public int Id { get; set; }
    }
}
