/*
 * Request marking the listed message IDs in one thread as read.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class ReadMessagesDto
    {
        public int MessageThreadId { get; set; }
        public List<int> ReadMessageIds { get; set; }
    }
}
