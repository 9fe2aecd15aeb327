/*
 * Supplies the shared pages list with the pages the user owns, fetched page by page from the pages
 * service in the default category. Reading parameters and opening a page are left to the base
 * class, since neither is overridden here.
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
    /// The pages the user owns.
    /// </summary>
    public class MyPagesViewModel : PagesListViewModel
    {
        private readonly IPagesService _pagesService;

        public MyPagesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPagesService pagesService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _pagesService = pagesService;
        }

        /// <summary>
        /// skip and take are passed through from the base's paging as they are.
        /// </summary>
        protected override Task<QueryResult<UserPageSummaryCollection>> FetchAsync(int skip, int take, CancellationToken cancellationToken) =>
            _pagesService.GetOwnedPagesAsync(skip, take, PageCategory.Default, cancellationToken);
    }
}
