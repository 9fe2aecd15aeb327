/*
 * One inbox row for a message thread. It holds the participants as a single string with a separate
 * count, the thread image, the latest message's text and UTC send time, the unread count, the
 * title and the source type.
 */
using System;
using Loop.Core.Common;
using Loop.Core.Common.Search;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class InboxMessageThreadDto
    {
        public int Id { get; set; }

        public string Participants { get; set; }

        public int ParticipantsCount { get; set; }

        public string ThreadImageUrl { get; set; }
        public bool RecipientBlocked { get; set; }

        public int UnreadMessagesCount { get; set; }

        public string LatestMessageContent { get; set; }

        public DateTime LatestMessageSentUtc { get; set; }
        public string Title { get; set; }
        public ThreadSourceType SourceType { get; set; }
    }
}
