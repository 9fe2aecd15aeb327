/*
 * Result of a profile update: any errors plus the resulting profile.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class UserProfileUpdateResultDto
    {
        public IEnumerable<string> Errors { get; set; }
        public UserProfileDto UserProfile { get; set; }
    }
}
