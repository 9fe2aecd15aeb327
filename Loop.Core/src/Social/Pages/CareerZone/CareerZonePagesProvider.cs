/*
 * Lists CareerZone pages as one name-sorted collection built from a single search. The search
 * returns owned, liked and suggested pages, and these are merged in that order before sorting.
 * There is no paging, so LoadMorePages only reports that nothing more exists.
 */
using Loop.Core.Social.Dto;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.Core.Social.Pages.CareerZone
{
    public class CareerZonePagesProvider : IOwnedPagesProvider
    {
        private readonly IPagesService _pagesService;
        public List<UserPageSummary> Pages { get; set; }
        public bool HasMorePages { get; set; }
        public UserPageSummary this[int index] => Pages[index];
        /// <summary>
        /// Null-safe: Count reads 0 before Initialize has created Pages.
        /// </summary>
        public int Count => Pages?.Count ?? 0;

        public CareerZonePagesProvider(IPagesService pagesService)
        {
            _pagesService = pagesService;
        }

        public async Task Initialize(CancellationToken? cancellationToken = default)
        {
            HasMorePages = false;
            Pages = new List<UserPageSummary>();
            // The state is reset before the search, so a failed or empty search leaves an empty
            // list. The query text is empty and the category filter is CareerZone.
            var result = await _pagesService.SearchPagesAsync("", PageCategory.CareerZone, cancellationToken);
            if (!result.IsSuccess) return;
            var searchResult = result.Data;
            if (searchResult != null)
            {
                Pages.AddRange(searchResult.OwnedPages);
                Pages.AddRange(searchResult.LikedPages);
                Pages.AddRange(searchResult.SuggestedPages);
                // The three lists are merged without removing duplicates, then ordered by Name.
                Pages = Pages.OrderBy(p => p.Name).ToList();
            }
        }
        /// <summary>
        /// All pages arrive in Initialize, so this method only keeps HasMorePages false.
        /// </summary>
        public Task LoadMorePages(CancellationToken? cancellationToken = default)
        {
            HasMorePages = false;
            return Task.CompletedTask;
        }
    }
}
