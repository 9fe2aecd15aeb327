/*
 * Holds a thread id and the list of user ids to add as participants.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class AddMessageThreadParticipantsRequestDto
    {
        public int ThreadId { get; set; }

        public List<int> UserIds { get; set; }
    }
}
