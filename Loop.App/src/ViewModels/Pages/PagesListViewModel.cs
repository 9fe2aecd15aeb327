/*
 * Shows a list of pages that grows one batch at a time. Each batch comes from the subclass's
 * FetchAsync. A batch is appended to Pages, or replaces it on a refresh. NumberOfItemsToSkip is
 * then set to Pages.Count, so the next batch starts after what is already shown. A new navigation
 * first lets the subclass read its parameters and then loads the first batch. A return carrying
 * RefreshMyPages set to true goes through RefreshAsync instead. Choosing a page opens its newsfeed
 * with the parameters from NewsfeedParameters.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages
{
    /// <summary>
    /// A list of pages fetched a batch at a time; a page opens its newsfeed, and a return that
    /// asks for it reloads the list.
    /// </summary>
    public abstract class PagesListViewModel : BaseCollectionViewModel
    {
        private ObservableRangeCollection<UserPageSummary> _pages = new ObservableRangeCollection<UserPageSummary>();
        private IAsyncCommand<UserPageSummary> _selectPageCommand;

        protected PagesListViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            // Registers the token that GetItemsAsync looks up by the same name, so every fetch can
            // be cancelled through CancellationTokenManager.
            CancellationTokenManager.AddCancellationToken(nameof(GetItemsAsync));
        }

        public ObservableRangeCollection<UserPageSummary> Pages
        {
            get => _pages;
            set => SetProperty(ref _pages, value);
        }

        /// <summary>
        /// The command is built once; it can only run while CanNavigate is true and is re-evaluated
        /// whenever that property changes.
        /// </summary>
        public IAsyncCommand<UserPageSummary> SelectPageCommand => _selectPageCommand ??= new AsyncCommand<UserPageSummary>(
            async page => { await NavigateAsync(NavigationRoutes.PageNewsfeed, NewsfeedParameters(page)); },
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // Reading parameters comes before the first fetch so that a subclass's FetchAsync
                // can use what it read.
                ReadParameters(parameters);
                await GetItemsAsync();
            }
            else if (parameters.TryGetValue(NavigationParameterKeys.RefreshMyPages, out bool refresh) && refresh)
            {
                await RefreshAsync();
            }
        }

        public override async Task SearchItemsAsync(string text)
        {
            // Empties the shown pages before the base search runs.
            Pages.Clear();
            await base.SearchItemsAsync(text);
        }

        protected virtual void ReadParameters(INavigationParameters parameters)
        {
        }

        /// <summary>
        /// The batch of pages that starts after the given number of pages.
        /// </summary>
        protected abstract Task<QueryResult<UserPageSummaryCollection>> FetchAsync(int skip, int take, CancellationToken cancellationToken);

        /// <summary>
        /// Subclasses can override this to send more to the newsfeed than the page id.
        /// </summary>
        protected virtual INavigationParameters NewsfeedParameters(UserPageSummary page) => new NavigationParameters
        {
            { NavigationParameterKeys.SelectedPageId, page.Id }
        };

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;
            var result = await FetchAsync(NumberOfItemsToSkip, NumberOfItemsToFetch, GetCancellationToken(nameof(GetItemsAsync)));
            // A failed result or a missing collection leaves Pages as it was, but the skip count
            // and the empty flag below are still recomputed.
            if (result.IsSuccess && result.Data?.UserPages != null)
            {
                var pages = result.Data.UserPages.ToList();
                if (refresh)
                {
                    Pages.ReplaceRange(pages);
                }
                else
                {
                    Pages.AddRange(pages);
                }

                SetRemainingItemsThreshold(pages);
            }

            // Keeps the offset in step with what is shown: after 20 pages are appended, the next
            // fetch skips 20. After a failure the count is unchanged, so the same batch is asked
            // for again.
            NumberOfItemsToSkip = Pages.Count;
            IsEmpty = !Pages.Any();
            IsBusy = false;
        }
    }
}
