/*
 * Some participant summaries for a message thread, with the total participant count kept
 * separately from the list.
 */
using Loop.Core.Users;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class ParticipantsInThreadSummaryDto
    {
        public IList<UserProfileSummary> ParticipantSummaries { get; set; }
        public int TotalParticipants { get; set; }
    }
}
