/*
 * Declares a stateful recipient search with no thread id: Suggest runs a term, SuggestMore
 * continues while CanSuggestMore holds, and results are read through Count, the indexer or
 * SuggestedRecipients.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Users;

namespace Loop.Core.Social.Messages.NewMessageThread
{
    public interface INewMessageThreadRecipientsSuggester
    {
        int Count { get; }

        bool CanSuggestMore { get; }

        List<UserProfileSummary> SuggestedRecipients { get; }

        UserProfileSummary this[int index] { get; }

        Task SuggestMore(CancellationToken? cancellationToken = null);
        Task Suggest(string term, CancellationToken? cancellationToken = null);
    }
}
