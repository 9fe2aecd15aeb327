/*
 * Declares a stateful, paged participant search for a thread id: Suggest runs a term, SuggestMore
 * continues while CanSuggestMore holds, and results are read through Count, the indexer or
 * SuggestedParticipants. UnloadParticipants and LoadPresentParticipantsFromMemory manage the list
 * it holds.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages
{
    public interface IMessageThreadParticipantsSuggester
    {
        int Count { get; }
        bool CanSuggestMore { get; }
        List<UserProfileSummary> SuggestedParticipants { get; }
        
        UserProfileSummary this[int index] { get; }

        Task SuggestMore(int threadId, CancellationToken? cancellationToken = null);
        Task Suggest(int threadId, string term, CancellationToken? cancellationToken = null);
        void UnloadParticipants();
        void LoadPresentParticipantsFromMemory(List<UserProfileSummary> participants);
    }
}
