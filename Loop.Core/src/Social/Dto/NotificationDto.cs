/*
 * A single notification with its identifier, send time, body, free-form metadata string and read
 * state.
 */
using System;

namespace Loop.Core.Social.Dto
{
    public class NotificationDto
    {
        public Guid Id { get; set; }
        public DateTime SentOn { get; set; }
        public string Body { get; set; }
        public string Metadata { get; set; }
        public bool IsRead { get; set; }
    }
}
