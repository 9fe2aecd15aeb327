/*
 * Builds outgoing instant messages in Sending status, stamped with the current UTC time and a
 * fresh GuidId. Text messages carry the body. Image messages carry an image attachment and no
 * body.
 */
using System;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages.Sending
{
    public class InstantMessageFactory : IInstantMessageFactory
    {
        public InstantMessage CreateTextMessage(string messageText)
        {
            return new InstantMessage
            {
                SentOn = DateTime.UtcNow,
                Body = messageText,
                Status = MessageStatus.Sending,
                GuidId = Guid.NewGuid()
            };
        }

        /// <summary>
        /// MessageThreadProvider.SendNewImageMessage overwrites this GuidId with the image's own
        /// GuidId.
        /// </summary>
        public InstantMessage CreateImageMessage()
        {
            return new InstantMessage
            {
                SentOn = DateTime.UtcNow,
                Status = MessageStatus.Sending,
                Attachment = new InstantMessageAttachment
                {
                    Type = InstantMessageAttachmentType.Image
                },
                GuidId = Guid.NewGuid()
            };
        }
    }
}
