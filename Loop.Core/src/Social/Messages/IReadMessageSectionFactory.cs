/*
 * Declares a factory that builds one ReadMessageSection from MessageDetailsParticipant values.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Messages
{
    public interface IReadMessageSectionFactory
    {
        ReadMessageSection CreateItem(IEnumerable<MessageDetailsParticipant> usersRead);
    }
}
