/*
 * Loads and shows the requests of one basket on one tab. On a new navigation, OnNavigatedTo takes
 * the customer, the basket list and the tapped basket, then selects that basket; on a return it
 * reloads the current basket. Selecting a basket, switching tabs and refreshing all end in
 * GetSwapBasketsAsync, which asks the swap service for received or sent requests with the basket's
 * statuses and replaces SwapBaskets. CanNavigate is off while a navigation runs and IsBusy while a
 * load runs, and the commands observe both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Extensions;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using Loop.Presentation.Swaps.SwapRequests.Abstractions;

namespace Loop.Presentation.Swaps.SwapRequests
{
    /// <summary>
    /// The swap requests of one status basket, sent or received as the tab says. The summary
    /// screen opens it with the basket tapped and the list of all baskets, so the user can move
    /// between baskets here.
    /// </summary>
    public class SwapRequestsViewModel : BaseViewModel, ISwapRequestsViewModel
    {
        private readonly ISwapService _swapService;
        private readonly ICustomerService _customerService;

        private Customer _selectedCustomer;
        /// <summary>
        /// Starts empty rather than null, so with no Baskets parameter FirstOrDefault yields null
        /// and SelectBasketAsync returns without loading.
        /// </summary>
        private ObservableCollection<Basket> _baskets = new ObservableCollection<Basket>();
        private Basket _selectedBasket;
        private int _selectedTab;
        private ObservableCollection<SwapBasket> _swapBaskets;
        private bool _isSwapRequestsTabEmpty;

        public SwapRequestsViewModel(ISwapRequestsPresenter presenter,
            ISwapRequestsNavigator navigator,
            ICancellationTokenManager cancellationTokenManager,
            ISwapService swapService,
            ICustomerService customerService) : base(cancellationTokenManager)
        {
            _swapService = swapService;
            _customerService = customerService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            CancelCommand = new AsyncCommand(Navigator.GoBack, () => CanNavigate).ObservesProperty(() => CanNavigate);
            // Basket selection is blocked only while a load runs, not while a navigation is in
            // flight.
            SelectBasketCommand = new AsyncCommand<Basket>(SelectBasketAsync, _ => !IsBusy).ObservesProperty(() => IsBusy);
            // Opening a request needs both: no navigation in flight and no load running, so a
            // second tap cannot open two detail pages.
            NavigateToSwapRequestDetailsCommand = new AsyncCommand<SwapBasket>(NavigateToSwapRequestDetailsAsync, _ => CanNavigate && !IsBusy).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);
            // The calendar always opens on today, whatever basket is shown.
            NavigateToSwapDutiesCalendarCommand = new AsyncCommand(() => Navigator.NavigateToSwapsCalendarPage(DateTime.Today), () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public ISwapRequestsPresenter Presenter { get; }

        public ISwapRequestsNavigator Navigator { get; }

        /// <summary>
        /// Set by the page, so the list can be scrolled to the selected basket.
        /// </summary>
        public ISwapRequestsScrollActions SwapRequestsScrollActions { get; set; }

        public IAsyncCommand CancelCommand { get; }

        public IAsyncCommand<Basket> SelectBasketCommand { get; }

        public IAsyncCommand<SwapBasket> NavigateToSwapRequestDetailsCommand { get; }

        public IAsyncCommand NavigateToSwapDutiesCalendarCommand { get; }

        public ObservableCollection<Basket> Baskets
        {
            get => _baskets;
            set => SetProperty(ref _baskets, value);
        }

        public Basket SelectedBasket
        {
            get => _selectedBasket;
            set => SetProperty(ref _selectedBasket, value);
        }

        /// <summary>
        /// The index of the sent (0) or received (1) tab; changing it loads that side.
        /// </summary>
        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                // Reloads only when the index really changed and a basket is already chosen;
                // before the first selection a tab change just records the index. The load is
                // fired and forgotten because a setter cannot await.
                if (SetProperty(ref _selectedTab, value) && SelectedBasket != null)
                {
                    GetSwapBasketsAsync().SafeFireAndForget();
                }
            }
        }

        /// <summary>
        /// A plain cast of the index, so the tab order on the page has to match the enum's values.
        /// </summary>
        public SwapRequestsTab SelectedSwapRequestsTab => (SwapRequestsTab)SelectedTab;

        public ObservableCollection<SwapBasket> SwapBaskets
        {
            get => _swapBaskets;
            set
            {
                SetProperty(ref _swapBaskets, value);
                // Worked out from the new value on every set, so a null list and an empty one both
                // show the empty state.
                IsSwapRequestsTabEmpty = value == null || !value.Any();
            }
        }

        public bool IsSwapRequestsTabEmpty
        {
            get => _isSwapRequestsTabEmpty;
            set => SetProperty(ref _isSwapRequestsTabEmpty, value);
        }

        /// <summary>
        /// The removed basket gathers expired, revoked and cancelled requests, so only there does
        /// each request show its own status.
        /// </summary>
        public bool IsStatusLabelVisible => SelectedBasket?.TabType == SwapBasketTabType.Removed;

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // The method is async void, so the navigation service does not wait for it;
            // CanNavigate stays off until the load below finishes.
            CanNavigate = false;

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                // Fetched on a new navigation only; a return keeps the customer from the first
                // visit.
                _selectedCustomer = await _customerService.GetSelectedCustomerAsync();

                if (parameters.TryGetValue(NavigationParameterKeys.Baskets, out ObservableCollection<Basket> baskets))
                {
                    Baskets = baskets;
                }

                parameters.TryGetValue(NavigationParameterKeys.SelectedSwapBasket, out Basket selectedBasket);
                // With no basket passed the first one is selected; with an empty list nothing is
                // selected and nothing loads.
                await SelectBasketAsync(selectedBasket ?? Baskets.FirstOrDefault());
                // Runs after the load, with SelectedBasket already set; skipped if the page has
                // not set the scroll actions yet.
                SwapRequestsScrollActions?.ScrollToItem(SelectedBasket);
            }
            else
            {
                // Back from the details or the confirmation: the request may have changed status.
                await GetSwapBasketsAsync();
            }

            CanNavigate = true;
        }

        public override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await GetSwapBasketsAsync();
            IsRefreshing = false;
        }

        private async Task SelectBasketAsync(Basket basket)
        {
            if (basket == null)
            {
                return;
            }

            // Marks only the given basket as selected and clears the mark on every other one.
            foreach (var item in Baskets)
            {
                item.IsSelected = item == basket;
            }

            SelectedBasket = basket;
            // IsStatusLabelVisible is computed from SelectedBasket, so its change is raised by
            // hand here.
            OnPropertyChanged(nameof(IsStatusLabelVisible));

            await GetSwapBasketsAsync();
        }

        private async Task GetSwapBasketsAsync()
        {
            IsBusy = true;
            Presenter.SetLoadingState();

            // Example: the Removed basket asks for Expired, Revoked and Cancelled together; any
            // other basket asks for the single status its tab type names.
            var statuses = StatusesOf(SelectedBasket.TabType);
            var response = SelectedSwapRequestsTab == SwapRequestsTab.ReceivedRequests
                ? await _swapService.GetReceivedSwapBaskets(_selectedCustomer, statuses)
                : await _swapService.GetRequestedSwapBaskets(_selectedCustomer, statuses);

            // A null response counts as a failure.
            if (response?.IsSuccess == true)
            {
                // A success without data shows as an empty list; requests are listed oldest first
                // by RequestedAt.
                var swapBaskets = (response.Data ?? new ObservableCollection<SwapBasket>()).OrderBy(b => b.RequestedAt);
                SwapBaskets = new ObservableCollection<SwapBasket>(swapBaskets);

                if (SelectedSwapRequestsTab == SwapRequestsTab.ReceivedRequests)
                {
                    // Only received requests are stored back on the basket; sent ones live in
                    // SwapBaskets alone.
                    SelectedBasket.ReceivedRequestData = SwapBaskets;
                }

                Presenter.SetDefaultState();
            }
            else
            {
                // Clearing the list turns IsSwapRequestsTabEmpty on alongside the error state.
                SwapBaskets = new ObservableCollection<SwapBasket>();
                Presenter.SetErrorState();
            }

            IsBusy = false;
        }

        /// <summary>
        /// The request statuses each basket holds; the removed basket holds three.
        /// </summary>
        private static List<string> StatusesOf(SwapBasketTabType tabType) => tabType == SwapBasketTabType.Removed
            ? new List<string> { "Expired", "Revoked", "Cancelled" }
            : new List<string> { tabType.ToString() };

        private async Task NavigateToSwapRequestDetailsAsync(SwapBasket swapBasket)
        {
            CanNavigate = false;

            if (SelectedSwapRequestsTab == SwapRequestsTab.ReceivedRequests)
            {
                // Both targets get the customer, the request's ID and status, and the current tab;
                // only the page chosen depends on the tab.
                await Navigator.NavigateToReceivedSwapRequestDetailsPage(_selectedCustomer, swapBasket.ID, swapBasket.Status, SelectedSwapRequestsTab);
            }
            else
            {
                await Navigator.NavigateToSentSwapRequestDetailsPage(_selectedCustomer, swapBasket.ID, swapBasket.Status, SelectedSwapRequestsTab);
            }

            CanNavigate = true;
        }
    }
}
