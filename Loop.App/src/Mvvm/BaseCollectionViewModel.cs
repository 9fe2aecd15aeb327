using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.Mvvm
{
    /// <summary>
    /// A screen with a list loaded page by page: pull to refresh, loading more at the end of the
    /// list and searching all load through GetItemsAsync.
    /// </summary>
    public abstract class BaseCollectionViewModel : BaseViewModel
    {
        private bool _isEmpty;
        private int _remainingItemsThreshold = -1;
        private string _searchTerm = string.Empty;
        private IAsyncCommand _remainingItemsThresholdReachedCommand;
        private IAsyncCommand<string> _searchItemsCommand;

        protected BaseCollectionViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            CancellationTokenManager.AddCancellationToken(nameof(GetItemsAsync));
        }

        /// <summary>
        /// How many items the next load skips.
        /// </summary>
        public int NumberOfItemsToSkip { get; set; }

        /// <summary>
        /// How many items one load asks for.
        /// </summary>
        public int NumberOfItemsToFetch { get; set; } = 20;

        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        /// <summary>
        /// 1 while more items can be loaded, -1 when the last page has come.
        /// </summary>
        public int RemainingItemsThreshold
        {
            get => _remainingItemsThreshold;
            set => SetProperty(ref _remainingItemsThreshold, value);
        }

        public string SearchTerm
        {
            get => _searchTerm;
            set => SetProperty(ref _searchTerm, value);
        }

        public IAsyncCommand RemainingItemsThresholdReachedCommand => _remainingItemsThresholdReachedCommand ??= new AsyncCommand(
            () => GetItemsAsync(), () => !IsBusy).ObservesProperty(() => IsBusy);

        public IAsyncCommand<string> SearchItemsCommand => _searchItemsCommand ??= new AsyncCommand<string>(SearchItemsAsync);

        /// <summary>
        /// Loads the next page, or the first page again when refresh is set.
        /// </summary>
        protected virtual Task GetItemsAsync(bool refresh = false) => Task.CompletedTask;

        /// <summary>
        /// Loads the first page again.
        /// </summary>
        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            NumberOfItemsToSkip = 0;
            try
            {
                await GetItemsAsync(true);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        /// <summary>
        /// Loads the first page of the items matching the text.
        /// </summary>
        public virtual async Task SearchItemsAsync(string text)
        {
            SearchTerm = text ?? string.Empty;
            NumberOfItemsToSkip = 0;
            await GetItemsAsync(true);
        }

        /// <summary>
        /// A full page means more may follow; a shorter one was the last.
        /// </summary>
        protected void SetRemainingItemsThreshold(IEnumerable items)
        {
            RemainingItemsThreshold = items != null && items.Cast<object>().Count() >= NumberOfItemsToFetch ? 1 : -1;
        }
    }
}
