/*
 * Declares a factory that turns one InstantMessageDetailsDto into a list of
 * MessageDetailsParticipantSection entries.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages
{
    public interface IMessageDetailSectionsFactory
    {
        List<MessageDetailsParticipantSection> CreateItem(InstantMessageDetailsDto instantMessageDetailsDto);
    }
}
