/*
 * Base for list screens: it registers a "GetItemsAsync" cancellation token and exposes a paging
 * command and a search command, and it leaves the actual loading to empty overridable hooks.
 * Paging runs GetItemsAsync with IsLoadingMore raised. Refresh runs it with refresh set while
 * IsBusy and IsRefreshing are raised. SearchCommand forwards its text to SearchItemsAsync.
 * Subclasses report whether more pages exist through SetCanLoadMore, which sets
 * RemainingItemsThreshold to 1 or -1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Extensions;

namespace Loop.Presentation.Abstractions
{
    public abstract class BaseCollectionViewModel : BaseViewModel
    {
        protected BaseCollectionViewModel(ICancellationTokenManager cancellationTokenManager) : base(cancellationTokenManager)
        {
            // The name matches the CallerMemberName default of GetCancellationToken, so an
            // override of GetItemsAsync that calls GetCancellationToken() receives this token.
            CancellationTokenManager.AddCancellationToken("GetItemsAsync");

            // Stays at -1 until a subclass calls SetCanLoadMore.
            RemainingItemsThreshold = -1;

            RemainingItemsThresholdReachedCommand = new AsyncCommand(async () =>
            {
                IsLoadingMore = true;
                await GetItemsAsync();
                IsLoadingMore = false;
            });

            SearchCommand = new AsyncCommand<string>(async (string text) =>
            {
                await SearchItemsAsync(text);
            });
        }

        public IAsyncCommand RemainingItemsThresholdReachedCommand { get; }

        public IAsyncCommand<string> SearchCommand { get; }

        int _remainingItemsThreshold;
        public int RemainingItemsThreshold
        {
            get => _remainingItemsThreshold;
            set => SetProperty(ref _remainingItemsThreshold, value);
        }

        bool _isScrolling;
        public bool IsScrolling
        {
            get => _isScrolling;
            set
            {
                SetProperty(ref _isScrolling, value);
                // Runs on every assignment, including one that keeps the same value, and the
                // returned task is not awaited.
                ScrollStateChanged(_isScrolling).SafeFireAndForget();
            }
        }

        public virtual async Task ScrollStateChanged(bool isScrolling) { await Task.CompletedTask; }

        public virtual async Task GetItemsAsync(bool refresh = false) { await Task.CompletedTask; }

        public virtual async Task SearchItemsAsync(string text) { await Task.CompletedTask; }

        public override async Task RefreshAsync()
        {
            IsBusy = IsRefreshing = true;

            await GetItemsAsync(refresh: true);

            IsBusy = IsRefreshing = false;
        }

        protected void SetCanLoadMore<T>(IEnumerable<T> items)
        {
            var itemsAsList = items?.ToList();
            // Worked: a list of 20 or more items gives 1, while 19 items, an empty list or null
            // give -1.
            RemainingItemsThreshold = itemsAsList is null || !itemsAsList.Any() || itemsAsList.Count < 20 ? -1 : 1;
        }

        protected void SetCanLoadMore(bool canLoadMore)
        {
            RemainingItemsThreshold = canLoadMore ? 1 : -1;
        }
    }
}
