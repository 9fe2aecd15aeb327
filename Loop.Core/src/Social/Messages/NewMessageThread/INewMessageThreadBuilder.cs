/*
 * Declares a mutable builder that gathers recipients before a thread exists. AddRecipient and
 * RemoveRecipient edit the set, while CheckIfUserIsRecipient and HasRecipients inspect it. Title
 * is write-only, ThreadCanHaveTitle reports whether a title applies, and CreateThread yields a
 * NewThreadCreationDto.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Messages.ThreadProviders;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages.NewMessageThread
{
    public interface INewMessageThreadBuilder
    {
        void AddRecipient(UserProfileSummary user);
        void RemoveRecipient(UserProfileSummary user);
        bool CheckIfUserIsRecipient(int userId);
        bool HasRecipients { get; }
        string Title { set; }
        bool ThreadCanHaveTitle { get; }
        Task<NewThreadCreationDto> CreateThread(CancellationToken? cancellationToken = null);
        IEnumerable<UserProfileSummary> GetRecipients();
    }
}
