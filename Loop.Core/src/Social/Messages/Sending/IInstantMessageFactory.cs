/*
 * Declares factories for an InstantMessage, built either from text or as an image message that
 * takes no arguments.
 */
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages.Sending
{
    public interface IInstantMessageFactory
    {
        InstantMessage CreateTextMessage(string messageText);
        InstantMessage CreateImageMessage();
    }
}
