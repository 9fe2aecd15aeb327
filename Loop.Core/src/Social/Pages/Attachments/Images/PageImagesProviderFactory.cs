/*
 * Builds a PageImagesProvider for one page. Each new provider gets the shared pages service, the
 * page id and the sort options returned by its own Provide call, so GetImages can run with no
 * further setup.
 */
using Loop.Core.Social.PostedAttachments.Images;

namespace Loop.Core.Social.Pages.Attachments.Images
{
    public class PageImagesProviderFactory : IPageImagesProviderFactory
    {
        private readonly IPagesService _pagesService;
        private readonly IPostedImagesSortOptionsProvider _postedImagesSortOptionsProvider;
        public PageImagesProviderFactory(IPagesService pagesService, IPostedImagesSortOptionsProvider postedImagesSortOptionsProvider)
        {
            _pagesService = pagesService;
            _postedImagesSortOptionsProvider = postedImagesSortOptionsProvider;
        }
        public IPageImagesProvider Create(int pageId) => new PageImagesProvider {
            Service = _pagesService,
            PageId = pageId, 
            SortOptions = _postedImagesSortOptionsProvider.Provide()
        };
    }
}
