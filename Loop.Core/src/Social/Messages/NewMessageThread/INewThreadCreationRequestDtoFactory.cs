/*
 * Declares a factory that combines a recipient sequence and a title into one
 * NewThreadCreationRequestDto.
 */
using System.Collections.Generic;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages.NewMessageThread
{
    public interface INewThreadCreationRequestDtoFactory
    {
        Dto.NewThreadCreationRequestDto CreateItem(IEnumerable<UserProfileSummary> recipients, string title);
    }
}
