/*
 * Pages through recipient suggestions for a search term. Suggest starts a new search and replaces
 * the list. SuggestMore asks for the next page, using the current Count as the offset, and appends
 * it. CanSuggestMore reports what the service last said about further pages.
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
    public class NewMessageThreadRecipientsSuggester : INewMessageThreadRecipientsSuggester
    {
        private readonly IMessageThreadService _messageThreadService;
        public const int NumberOfSuggestionsToFetch = 20;

        public NewMessageThreadRecipientsSuggester(IMessageThreadService messageThreadService)
        {
            _messageThreadService = messageThreadService;
            SuggestedRecipients = new List<UserProfileSummary>();
        }

        public int Count => SuggestedRecipients.Count;

        public bool CanSuggestMore { get; set; }
        public List<UserProfileSummary> SuggestedRecipients { get; set; }
        public string SearchTerm { get; set; }

        public UserProfileSummary this[int index] => SuggestedRecipients[index];

        public async Task SuggestMore(CancellationToken? cancellationToken = null)
        {
            // Count is the offset, so after two full pages of 20 the next request starts at 40.
            var suggestResult = await _messageThreadService.SuggestRecipientsAsync(SearchTerm, Count, NumberOfSuggestionsToFetch, cancellationToken).ConfigureAwait(false);
            if (suggestResult.IsSuccess && suggestResult.Data != null)
            {
                SuggestedRecipients.AddRange(suggestResult.Data.Users);
                CanSuggestMore = suggestResult.Data.CanSuggestMore;
            }
        }

        public async Task Suggest(string term, CancellationToken? cancellationToken = null)
        {
            SearchTerm = term;
            var suggestResult = await _messageThreadService.SuggestRecipientsAsync(SearchTerm, 0, NumberOfSuggestionsToFetch, cancellationToken).ConfigureAwait(false);
            // If another Suggest call changed SearchTerm while this one was awaiting, these older
            // results are dropped so they cannot overwrite newer ones.
            if (suggestResult.IsSuccess && term == SearchTerm)
            {
                // The list is replaced rather than appended, so a new term starts paging from
                // zero.
                SuggestedRecipients = suggestResult.Data.Users.ToList();
                CanSuggestMore = suggestResult.Data.CanSuggestMore;
            }
        }

    }
}
