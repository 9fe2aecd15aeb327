/*
 * Editable user profile: ID, culture, names, email, a description with an enabled flag, profile
 * and cover images, and whether the display name can be changed.
 */
namespace Loop.Core.Social.Dto
{
    public class UserProfileDto
    {
        public int UserId { get; set; }
        public string Culture { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string Email { get; set; }
        public string Description { get; set; }
        public bool DescriptionEnabled { get; set; }
        public string ProfileImageUrl { get; set; }
        public bool CanChangeDisplayName { get; set; }
        public string CoverImageUrl { get; set; }
    }
}
