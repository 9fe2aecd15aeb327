/*
 * A single chat message: sender, send time, body, an attachment, a status and a thread ID.
 * HasBeenRead is nullable, so null is a third state apart from true and false, and GuidId is a
 * second identifier beside Id.
 */
using System;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Users;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class InstantMessage
    {
        public int Id { get; set; }
        public UserProfileSummary SentBy { get; set; }
        public DateTime SentOn { get; set; }
        public string Body { get; set; }
        public InstantMessageAttachment Attachment { get; set; }
        public MessageStatus Status { get; set; }
        public int MessageThreadId { get; set; }
        public bool? HasBeenRead { get; set; }
        public Guid GuidId { get; set; }
    }
}
