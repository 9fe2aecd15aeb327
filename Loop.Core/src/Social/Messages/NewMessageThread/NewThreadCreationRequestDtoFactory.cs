/*
 * Turns recipients and a title into a thread creation request, keeping only each recipient's Id.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages.NewMessageThread
{
    public class NewThreadCreationRequestDtoFactory : INewThreadCreationRequestDtoFactory
    {
        /// <summary>
        /// The Ids are projected with Select, which is lazy, so later changes to the recipient list
        /// can show up when UserIds is read.
        /// </summary>
        public NewThreadCreationRequestDto CreateItem(IEnumerable<UserProfileSummary> recipients, string title)
        {
            return new NewThreadCreationRequestDto
            {
                Title = title,
                UserIds = recipients.Select(r => r.Id)
            };
        }

    }
}
