/*
 * Request to create a group. It holds the name, lists of member, admin and customer IDs, a privacy
 * flag, a password and an image string.
 */
using System.Collections.Generic;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class CreateGroupDto
    {
        public string GroupName { get; set; }
        public IEnumerable<int> MemberIds { get; set; }
        public IEnumerable<int> AdminIds { get; set; }
        public IEnumerable<int> CustomerIds { get; set; }
        public string Password { get; set; }
        public bool Private { get; set; }
        public string Image { get; set; }
    }
}
