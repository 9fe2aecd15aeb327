/*
 * Holds a thread id and the list of user ids to make its admins.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class AddMessageThreadAdminsRequestDto
    {
        public int ThreadId { get; set; }

        public List<int> UserIds { get; set; }
    }
}
