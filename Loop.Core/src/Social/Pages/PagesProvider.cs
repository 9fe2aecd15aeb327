/*
 * Holds the page list and the more-results flag shared by the page providers. The providers fetch
 * batches and pass each result to the protected Initialize or LoadMorePages here: Initialize
 * replaces the list with the batch, and LoadMorePages appends to it. Both ignore a failed result
 * or one with null data, leaving the list and the flag unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages
{
    public abstract class PagesProvider : IPagesProvider
    {
        protected IPagesService PagesService { get; }
        protected PagesProvider(IPagesService pagesService)
        {
            PagesService = pagesService;
            Pages = new List<UserPageSummary>();
        }
        public List<UserPageSummary> Pages { get; set; }
        /// <summary>
        /// Treats a null list as empty, since Pages has a public setter. Derived providers pass
        /// this value as the fetch offset.
        /// </summary>
        public int Count => Pages?.Count ?? 0;
        public bool HasMorePages { get; protected set; }
        /// <summary>
        /// Reads in load order; an index outside 0 to Count - 1 throws from List.
        /// </summary>
        public UserPageSummary this[int index] => Pages[index];

        public abstract Task Initialize(CancellationToken? cancellationToken = null);
        public abstract Task LoadMorePages(CancellationToken? cancellationToken = null);

        protected void Initialize(QueryResult<UserPageSummaryCollection> pagesCollectionResult)
        {
            if (!pagesCollectionResult.IsSuccess || pagesCollectionResult.Data == null)
                return;

            var pagesCollection = pagesCollectionResult.Data;

            // ToList builds a new list, so later AddRange calls grow this list and not the
            // response's collection.
            Pages = pagesCollection.UserPages.ToList();
            HasMorePages = pagesCollection.HasMoreResults;
        }
        protected void LoadMorePages(QueryResult<UserPageSummaryCollection> pagesCollectionResult)
        {
            if (!pagesCollectionResult.IsSuccess || pagesCollectionResult.Data == null)
                return;

            var pagesCollection = pagesCollectionResult.Data;

            // Unlike Count, this needs Pages to be non-null. HasMorePages always follows the
            // latest successful batch.
            Pages.AddRange(pagesCollection.UserPages);
            HasMorePages = pagesCollection.HasMoreResults;
        }
    }
}
