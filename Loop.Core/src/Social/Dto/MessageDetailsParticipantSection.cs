/*
 * A list of message participants, headed by a Delivered label.
 */
using System.Collections.Generic;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class MessageDetailsParticipantSection : List<MessageDetailsParticipant>
    {
        public string Delivered { get; }

        public MessageDetailsParticipantSection(string delivered, List<MessageDetailsParticipant> messageDetailsParticipants) : base(messageDetailsParticipants)
        {
            Delivered = delivered;
        }

        /// <summary>
        /// Returning the label means anything that formats the section as text shows the heading
        /// instead of the type name.
        /// </summary>
        public override string ToString()
        {
            return Delivered;
        }
    }
}
