/*
 * Declares a factory that builds one NotReadMessageSection from a sequence of UserProfileSummary
 * values.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages
{
    public interface INotReadMessageSectionFactory
    {
        NotReadMessageSection CreateItem(IEnumerable<UserProfileSummary> usersNotRead);
    }
}
