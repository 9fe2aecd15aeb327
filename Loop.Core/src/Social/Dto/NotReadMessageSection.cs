/*
 * Labelled group of user summaries for participants who have not read a message.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class NotReadMessageSection
    {
        public string Label { get; set; }
        public List<Loop.Core.Users.UserProfileSummary> Users { get; set; }
    }
}
