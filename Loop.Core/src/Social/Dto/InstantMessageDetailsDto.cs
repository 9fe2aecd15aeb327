/*
 * Read details for a message: profiles listed as not having read it, and participants listed as
 * having read it.
 */
using System.Collections.Generic;
using Loop.Core.Users;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class InstantMessageDetailsDto
    {
        public IEnumerable<UserProfileSummary> UsersNotRead { get; set; }
        public IEnumerable<MessageDetailsParticipant> UsersRead { get; set; }
    }
}
