/*
 * Pages through the viewer's liked pages in the default category, twenty per request, and keeps
 * them in the list held by the base provider. Initialize always asks from offset zero and replaces
 * that list. LoadMorePages passes the current Count as the offset and appends, so Initialize
 * should run first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages
{
    public class LikedPagesProvider : PagesProvider, ILikedPagesProvider
    {
        public const int NumberOfPagesToFetch = 20;

        public LikedPagesProvider(IPagesService pagesService) : base(pagesService)
        {
        }

        public override async Task Initialize(CancellationToken? cancellationToken = null)
        {
            var pagesCollectionResult = await PagesService.GetLikedPagesAsync(0, NumberOfPagesToFetch, PageCategory.Default, cancellationToken).ConfigureAwait(false);
            Initialize(pagesCollectionResult);
        }

        public override async Task LoadMorePages(CancellationToken? cancellationToken = null)
        {
            var pagesCollectionResult = await PagesService.GetLikedPagesAsync(Count, NumberOfPagesToFetch, PageCategory.Default, cancellationToken).ConfigureAwait(false);
            LoadMorePages(pagesCollectionResult);
        }

        /// <summary>
        /// Built from Pages on each read, so it includes pages appended by later LoadMorePages
        /// calls.
        /// </summary>
        public IEnumerable<int> LikedPageIds => Pages.Select(p => p.Id);
    }
}
