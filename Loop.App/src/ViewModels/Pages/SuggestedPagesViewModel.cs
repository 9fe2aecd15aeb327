/*
 * Provides the suggested pages to PagesListViewModel. The base class's skip and take go straight
 * to the pages service, in the default category. Loading, paging, refresh and opening a page are
 * all handled by the base class.
 */
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Pages;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages
{
    /// <summary>
    /// The pages suggested to the user.
    /// </summary>
    public class SuggestedPagesViewModel : PagesListViewModel
    {
        private readonly IPagesService _pagesService;

        public SuggestedPagesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPagesService pagesService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _pagesService = pagesService;
        }

        /// <summary>
        /// The base class passes the number already shown as skip; for example, after 20
        /// suggestions the next request skips 20.
        /// </summary>
        protected override Task<QueryResult<UserPageSummaryCollection>> FetchAsync(int skip, int take, CancellationToken cancellationToken) =>
            _pagesService.GetSuggestedPagesAsync(skip, take, PageCategory.Default, cancellationToken);
    }
}
