/*
 * Loads a page's files one batch at a time, sorted by whichever option is currently marked
 * selected, and reports whether another batch may follow. The provider asks the pages service for
 * one item more than it returns, and uses that extra item only to decide whether more files exist.
 * SortBy changes the Selected flags on SortOptions, and GetFiles reads those flags on every call,
 * so a new sort takes effect on the next fetch.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.Attachments.Files
{
    public class PageFilesProvider : IPageFilesProvider
    {
        public int PageId {get;set;}
        public IPagesService Service { get; set; }

        public IEnumerable<SortOption> SortOptions { get; set; }
        /// <summary>
        /// Batch size including the look-ahead item. When 21 are requested and 21 come back, 20
        /// files are returned and CanFetchMore is true.
        /// </summary>
        public int _numberOfItemsToFetch = 21;
        
        public async Task<ProgressivelyLoaded<PostedFile>> GetFiles(int skip, CancellationToken? cancellationToken = default)
        {
            var sortParam = GetSelectedSortOption();
            var result = await Service.GetPageFilesAsync(PageId, skip, _numberOfItemsToFetch, sortParam, cancellationToken).ConfigureAwait(false);
            // A failed query gives an empty list and stops further loading; no error is passed to
            // the caller.
            if (!result.IsSuccess)
                return new ProgressivelyLoaded<PostedFile>
                {
                    Items = new List<PostedFile>(),
                    CanFetchMore = false
                };

            var files = result.Data;
            // A short reply means the end was reached. For example, 15 of 21 returns all 15 files
            // with CanFetchMore false.
            if (files.Count < _numberOfItemsToFetch)
                return new ProgressivelyLoaded<PostedFile>
                {
                    Items = files,
                    CanFetchMore = false
                };

            return new ProgressivelyLoaded<PostedFile>
            {
                Items = files.GetRange(0, _numberOfItemsToFetch - 1),
                CanFetchMore = true
            };
        }

        public void SortBy(SortOption sortOption)
        {
            foreach (var option in SortOptions) option.Selected = option.IsSameAs(sortOption);
        }

        private SortOption GetSelectedSortOption()
        {
            // Returns null when no option is marked selected, and that null is passed on as the
            // sort parameter.
            return SortOptions.FirstOrDefault(s => s.Selected);
        }
    }
}
