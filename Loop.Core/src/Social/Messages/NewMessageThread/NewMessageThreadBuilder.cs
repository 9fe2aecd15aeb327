/*
 * Collects the recipients and optional title of a new thread, then sends them through the request
 * DTO factory to the thread service. ThreadService and NewThreadCreationRequestDtoFactory are set
 * from outside, as the factory does, and both must be set before CreateThread runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages.NewMessageThread
{
    public class NewMessageThreadBuilder : INewMessageThreadBuilder
    {
        public List<UserProfileSummary> Recipients { get; set; }
        public IThreadService ThreadService { get; set; }
        public INewThreadCreationRequestDtoFactory NewThreadCreationRequestDtoFactory { get; set; }

        public NewMessageThreadBuilder()
        {
            Recipients = new List<UserProfileSummary>();
        }

        public void AddRecipient(UserProfileSummary user)
        {
            // True when no current recipient shares the user's Id, which also holds for an empty
            // list, so each Id is added once; a null list gives false and nothing is added.
            var recipientExists = Recipients?.All(r => r.Id != user.Id);

            if (recipientExists??false)
            {
                Recipients?.Add(user);
            }
        }

        public void RemoveRecipient(UserProfileSummary user)
        {
            // Removes every recipient with the same Id, not just the same object.
            Recipients?.RemoveAll(r => r.Id == user.Id);
        }

        public bool CheckIfUserIsRecipient(int userId)
        {
            return Recipients?.Any(r => r.Id == userId) == true;
        }

        public bool HasRecipients => Recipients?.Count > 0;

        public string Title { get; set; }
        /// <summary>
        /// A title only applies with two or more recipients, but Title itself is sent whatever the
        /// count.
        /// </summary>
        public bool ThreadCanHaveTitle => Recipients?.Count > 1;

        public async Task<NewThreadCreationDto> CreateThread(CancellationToken? cancellationToken = null)
        {
            var newThreadRequest = NewThreadCreationRequestDtoFactory.CreateItem(Recipients, Title);
            // Returns the result's Data on success and null otherwise, so callers see no error
            // details.
            var getThreadResult = await ThreadService.CreateThreadAsync(newThreadRequest, null).ConfigureAwait(false);
            if (getThreadResult.IsSuccess)
            {
                return getThreadResult.Data;
            }
            return null;
        }

        public IEnumerable<UserProfileSummary> GetRecipients()
        {
            // Sorted by Name for display; the order of Recipients itself stays the same, and null
            // is returned when Recipients is null.
            return Recipients?.OrderBy(r => r.Name);
        }

    }
}
