/*
 * Pages through the viewer's owned pages in the default category, twenty per request. Initialize
 * asks from offset zero and replaces the base list. LoadMorePages asks from the current Count and
 * appends, so it depends on Initialize having run.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages
{
    public class OwnedPagesProvider : PagesProvider, IOwnedPagesProvider
    {
        public const int NumberOfPagesToFetch = 20;

        public OwnedPagesProvider(IPagesService pagesService) : base(pagesService)
        {
        }

        public override async Task Initialize(CancellationToken? cancellationToken = null)
        {
            var pagesCollectionResult = await PagesService.GetOwnedPagesAsync(0, NumberOfPagesToFetch, PageCategory.Default, cancellationToken).ConfigureAwait(false);
            Initialize(pagesCollectionResult);
        }

        public override async Task LoadMorePages(CancellationToken? cancellationToken = null)
        {
            // Count is the skip value: after one full batch of 20 pages, the next request starts
            // at 20.
            var pagesCollectionResult = await PagesService.GetOwnedPagesAsync(Count, NumberOfPagesToFetch, PageCategory.Default, cancellationToken).ConfigureAwait(false);
            LoadMorePages(pagesCollectionResult);
        }
    }
}
