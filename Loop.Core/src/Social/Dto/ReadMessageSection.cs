/*
 * Labelled group of participants shown as having read a message.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class ReadMessageSection
    {
        public string Label { get; set; }
        public List<MessageDetailsParticipant> Users { get; set; }
    }
}
