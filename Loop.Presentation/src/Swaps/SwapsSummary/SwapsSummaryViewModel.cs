/*
 * Drives the swaps summary screen. On first arrival it loads the selected customer, builds six
 * fixed status tabs and colours them, then fetches per-status counts and the active received swap
 * requests at the same time. Counts are written onto the Basket objects in Baskets, the received
 * list goes into ActiveReceivedSwapBaskets, and the presenter switches between loading and default
 * state around each fetch. CanNavigate and IsBusy act as shared gates: the navigation helpers set
 * them around each await, and the commands observe them to enable or disable themselves. A failed
 * service call opens an error popup and sets a flag, so returning from that popup does not trigger
 * another fetch.
 */
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess.Swaps;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Loop.Presentation.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Abstractions;

namespace Loop.Presentation.Swaps.SwapsSummary
{
    public class SwapsSummaryViewModel : BaseViewModel, ISwapsSummaryViewModel
    {
        #region Services

        private readonly ILocalizationService _localizationService;
        private readonly ISwapService _swapService;
        private readonly ICustomerService _customerService;

        #endregion

        #region Fields

        private bool _isActiveReceivedSwapRequestsEmpty;
        /// <summary>
        /// Set just before an error popup opens. The next non-New OnNavigatedTo clears it and skips
        /// the fetch, so closing the popup does not immediately re-run the failing request.
        /// </summary>
        private bool _returningFromError = false;
        private Basket _selectedBasket;
        private Basket _activeBasket;
        private Customer _selectedCustomer;
        private ObservableCollection<SwapBasket> _activeReceivedswapBaskets;

        #endregion

        #region Commands

        private IAsyncCommand _navigateToSwapDutiesCalendarCommand;
        private IAsyncCommand<Basket> _navigateToSwapRequestsPageCommand;
        private IAsyncCommand<SwapBasket> _navigateToReceivedSwapRequestDetailsCommand;

        #endregion

        #region Data

        /// <summary>
        /// Tab models created by InitializeBaskets. Their insertion order there is the tab order,
        /// and later fetches and refreshes update these same instances in place.
        /// </summary>
        public ObservableCollection<Basket> Baskets { get; } = new ObservableCollection<Basket>();

        #endregion

        #region Constructor

        public SwapsSummaryViewModel(ISwapsSummaryPresenter presenter,
            ISwapsSummaryNavigator navigator,
            ILocalizationService localizationService,
            ICancellationTokenManager cancellationTokenManager,
            ISwapService swapService,
            ICustomerService customerService) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            _localizationService = localizationService;
            _swapService = swapService;
            _customerService = customerService;

            Setup(presenter, navigator);

            // The screen starts in loading state before any data exists; FetchSummaryPageData
            // later switches it to default.
            Presenter.SetLoadingState();

            GoBackToMainMenuCommand = new AsyncCommand(GoBackToRoot);
        }

        #endregion

        #region Properties

        public ISwapsSummaryPresenter Presenter { get; }

        public ISwapsSummaryNavigator Navigator { get; }

        public IAsyncCommand GoBackToMainMenuCommand { get; }

        public Basket ActiveBasket
        {
            get => _activeBasket;
            set => SetProperty(ref _activeBasket, value);
        }

        public Customer SelectedCustomer
        {
            get => _selectedCustomer;
            set => SetProperty(ref _selectedCustomer, value);
        }

        public bool IsActiveReceivedSwapRequestsEmpty
        {
            get => _isActiveReceivedSwapRequestsEmpty;
            set => SetProperty(ref _isActiveReceivedSwapRequestsEmpty, value);
        }

        public ObservableCollection<SwapBasket> ActiveReceivedSwapBaskets
        {
            get => _activeReceivedswapBaskets;
            set
            {
                SetProperty(ref _activeReceivedswapBaskets, value);
                // Recomputed on every assignment, even when SetProperty finds no change; a null
                // list and an empty list both count as empty.
                IsActiveReceivedSwapRequestsEmpty = value == null || !value.Any();
            }
        }

        #endregion Properties

        #region Commands

        /// <summary>
        /// Commands are created on first access and cached; ObservesProperty re-evaluates
        /// CanExecute whenever an observed property changes.
        /// </summary>
        public IAsyncCommand NavigateToSwapDutiesCalendarCommand => _navigateToSwapDutiesCalendarCommand
            ?? (_navigateToSwapDutiesCalendarCommand = new AsyncCommand(async () =>
                {
                    await NavigateToSwapDutiesCalendarASync();
                },
                () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate)
            .ObservesProperty(() => IsBusy));

        public IAsyncCommand<Basket> NavigateToSwapRequestsPageCommand => _navigateToSwapRequestsPageCommand
            ?? (_navigateToSwapRequestsPageCommand = new AsyncCommand<Basket>(async (Basket selectedBasket) =>
                {
                    await NavigateToSwapRequestsPageAsync(selectedBasket, Baskets);
                },
                (Basket selectedBasket) => !IsBusy && CanNavigate)
            .ObservesProperty(() => CanNavigate)
            .ObservesProperty(() => IsBusy));

        /// <summary>
        /// Unlike the other two commands, this one checks only IsBusy, so it stays enabled while
        /// CanNavigate is false.
        /// </summary>
        public IAsyncCommand<SwapBasket> NavigateToReceivedSwapRequestDetailsCommand => _navigateToReceivedSwapRequestDetailsCommand
            ?? (_navigateToReceivedSwapRequestDetailsCommand = new AsyncCommand<SwapBasket>(async (SwapBasket swapBasket) =>
                {
                    await NavigateToReceivedSwapRequestDetailsPage(swapBasket);
                },
                (SwapBasket swapBasket) => !IsBusy)
            .ObservesProperty(() => IsBusy));

        #endregion Commands

        #region Overrides

        /// <summary>
        /// Runs as async void, so the caller cannot await it. CanNavigate stays false from entry
        /// until loading finishes, which keeps the navigation commands disabled.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            CanNavigate = false;

            // New mode is the first arrival on this page; any other mode is treated as a return to
            // it.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                //If its the inital page to open clear the rest of the navigation stack
                if (parameters.TryGetValue(NavigationParameterKeys.ClearNavigationStack, out bool isRootPage))
                {
                    if (isRootPage)
                    {
                        NavigationStack.ClearBetweenRootAndTop();
                    }
                }

                // Order matters here. Both service calls in FetchSummaryPageData take
                // SelectedCustomer, and SetActiveReceivedSwapBaskets reads ActiveBasket, so the
                // customer, the tabs and ActiveBasket must all be in place before the fetch.
                SelectedCustomer = await _customerService.GetSelectedCustomerAsync();
                InitializeBaskets();
                // ActiveBasket is the Active tab, which InitializeBaskets adds first.
                ActiveBasket = Baskets.FirstOrDefault(b => b.TabType == SwapBasketTabType.Active);
                UpdateBasketColor();
                await FetchSummaryPageData(false);
            }
            else if (_returningFromError)
            {
                _returningFromError = false;
            }
            else
            {
                // A normal return refetches the counts. Because isRefresh is false, the received
                // list is rebuilt from ActiveBasket.ReceivedRequestData when that data is already
                // set.
                await FetchSummaryPageData(false);
            }

            CanNavigate = true;
        }

        public async override Task RefreshAsync()
        {
            if (IsDestroyed) return;

            // Raised before the loop and lowered only after the fetch completes, so the refresh
            // flag and the commands' IsBusy check cover the whole reload.
            IsRefreshing = IsBusy = true;

            foreach (var basket in Baskets)
            {
                basket.SetRefresh();
            }

            // isRefresh true forces SetActiveReceivedSwapBaskets to call the service again instead
            // of reusing cached basket data.
            await FetchSummaryPageData(isRefresh: true);

            IsRefreshing = IsBusy = false;
        }

        #endregion

        #region Privates

        private async Task FetchSummaryPageData(bool isRefresh = false)
        {
            IsBusy = true;

            Presenter.SetLoadingState();

            // Both tasks are started before either is awaited, so the counts request and the
            // received-requests request run at the same time. WhenAll waits for both, including
            // any error popup either one opens.
            var taskOne = GetItemsAsync(isRefresh);
            var taskTwo = SetActiveReceivedSwapBaskets(isRefresh);

            // The rest of this method, and of its callers, continues on the captured context.
            await Task.WhenAll(taskOne, taskTwo);

            // Runs only after both tasks have finished.
            Presenter.SetDefaultState();

            IsBusy = false;
        }

        async Task GetItemsAsync(bool isRefresh = false)
        {
            if (Baskets == null) return;

            Presenter.SetLoadingState();

            // Counts change only when the call succeeds; on success every tab's count is
            // overwritten, and on failure the previous counts remain.
            var response = await _swapService.GetSwapBasketsSummary(SelectedCustomer);

            {
                if (response.IsSuccess)
                {
                    // A successful response with no data yields an empty sequence, which sets
                    // every count to 0.
                    var baskets = response.Data?.SwapBasketsSummary ?? Enumerable.Empty<SwapBasketSummaryDto>();

                    foreach (var basket in Baskets)
                    {
                        switch (basket.TabType)
                        {
                            case SwapBasketTabType.Active:
                                {
                                    // Only the first summary entry with a matching status is used,
                                    // and a missing status gives 0.
                                    basket.BasketCount = baskets.Where(s => s.Status == "Active")?.FirstOrDefault()?.Count ?? 0;
                                    break;
                                }

                            case SwapBasketTabType.Accepted:
                                {
                                    basket.BasketCount = baskets.Where(s => s.Status == "Accepted")?.FirstOrDefault()?.Count ?? 0;
                                    break;
                                }

                            case SwapBasketTabType.Declined:
                                {
                                    basket.BasketCount = baskets.Where(s => s.Status == "Declined")?.FirstOrDefault()?.Count ?? 0;
                                    break;
                                }

                            case SwapBasketTabType.Approved:
                                {
                                    basket.BasketCount = baskets.Where(s => s.Status == "Approved")?.FirstOrDefault()?.Count ?? 0;
                                    break;
                                }

                            case SwapBasketTabType.Rejected:
                                {
                                    basket.BasketCount = baskets.Where(s => s.Status == "Rejected")?.FirstOrDefault()?.Count ?? 0;
                                    break;
                                }

                            //Expired + Revoked + Cancelled
                            case SwapBasketTabType.Removed:
                                {
                                    // Removed sums three statuses. For example, Expired 2, Revoked
                                    // 0 and no Cancelled entry gives 2 + 0 + 0 = 2.
                                    basket.BasketCount = (baskets.Where(s => s.Status == "Expired")?.FirstOrDefault()?.Count ?? 0)
                                    + (baskets.Where(s => s.Status == "Revoked")?.FirstOrDefault()?.Count ?? 0)
                                    + (baskets.Where(s => s.Status == "Cancelled")?.FirstOrDefault()?.Count ?? 0);
                                    break;
                                }
                        }
                    }
                }
                else
                {
                    // Set before the popup is awaited, so the flag is already raised when
                    // OnNavigatedTo runs on the way back.
                    _returningFromError = true;
                    await Navigator.NavigateErrorPopupPage(response?.Errors);
                }
            }

            Presenter.SetDefaultState();
        }

        private void InitializeBaskets()
        {
            // Names come from the localization service, but the count and colour switches match on
            // TabType, not on the name.
            Baskets.Add(new Basket { TabType = SwapBasketTabType.Active, Name = _localizationService.Translate("Active") });
            Baskets.Add(new Basket { TabType = SwapBasketTabType.Accepted, Name = _localizationService.Translate("Accepted") });
            Baskets.Add(new Basket { TabType = SwapBasketTabType.Declined, Name = _localizationService.Translate("Declined") });
            Baskets.Add(new Basket { TabType = SwapBasketTabType.Approved, Name = _localizationService.Translate("Approved") });
            Baskets.Add(new Basket { TabType = SwapBasketTabType.Rejected, Name = _localizationService.Translate("Rejected") });
            Baskets.Add(new Basket { TabType = SwapBasketTabType.Removed, Name = _localizationService.Translate("Removed") });
        }

        private void UpdateBasketColor()
        {
            foreach (var basket in Baskets)
            {
                switch (basket.TabType)
                {
                    case SwapBasketTabType.Active:
                        // Each key must exist in the application's resources and hold a Color,
                        // because the value is cast directly.
                        basket.BasketColor = (Color)Xamarin.Forms.Application.Current.Resources["SwapsSummaryActiveColor"];
                        break;
                    case SwapBasketTabType.Accepted:
                        basket.BasketColor = (Color)Xamarin.Forms.Application.Current.Resources["SwapsSummaryAcceptedColor"];
                        break;
                    case SwapBasketTabType.Declined:
                        basket.BasketColor = (Color)Xamarin.Forms.Application.Current.Resources["SwapsSummaryDeclinedColor"];
                        break;
                    case SwapBasketTabType.Approved:
                        basket.BasketColor = (Color)Xamarin.Forms.Application.Current.Resources["SwapsSummaryApprovedColor"];
                        break;
                    case SwapBasketTabType.Rejected:
                        basket.BasketColor = (Color)Xamarin.Forms.Application.Current.Resources["SwapsSummaryRejectedColor"];
                        break;
                    case SwapBasketTabType.Removed:
                        basket.BasketColor = (Color)Xamarin.Forms.Application.Current.Resources["SwapsSummaryRemovedColor"];
                        break;
                }
            }
        }

        /// <summary>
        /// Both flags are changed for the whole navigation, so none of the commands can start
        /// another navigation in the meantime.
        /// </summary>
        public async Task GoBackToRoot()
        {
            CanNavigate = false;
            IsBusy = true;

            await Navigator.GoBackToRoot();

            IsBusy = false;
            CanNavigate = true;
        }

        public async Task NavigateToSwapDutiesCalendarASync()
        {
            // Only CanNavigate is toggled here, so the received-details command, which checks
            // IsBusy alone, stays enabled during this navigation.
            CanNavigate = false;
            await Navigator.NavigateToSwapsCalendarPage(DateTime.Today);
            CanNavigate = true;
        }

        public async Task NavigateToSwapRequestsPageAsync(Basket selectedBasket, ObservableCollection<Basket> baskets)
        {
            IsBusy = true;
            await Navigator.NavigateToSwapRequestsPage(selectedBasket, baskets);
            IsBusy = false;
        }

        public async Task SetActiveReceivedSwapBaskets(bool isRefresh = false)
        {
            // The non-short-circuit | evaluates both sides, and either way ActiveBasket must
            // already be set, which OnNavigatedTo does before the first fetch. The service is
            // called when there is no cached data or when refreshing.
            if (ActiveBasket.ReceivedRequestData == null | isRefresh)
            {
                var response = await _swapService.GetReceivedSwapBaskets(SelectedCustomer, new List<string> { "Active" });
                if (response != null && response.IsSuccess && response.Data != null)
                {
                    // The request already asks for Active items. The result is filtered to Status
                    // "Active" again and sorted by RequestedAt, oldest first.
                    var activeReceivedSwapBaskets = response.Data.Where(receivedRequestData => receivedRequestData.Status == "Active").OrderBy(b => b.RequestedAt);
                    ActiveReceivedSwapBaskets = new ObservableCollection<SwapBasket>(activeReceivedSwapBaskets);
                }
                else
                {
                    // A failed call leaves the previous list in place. As in GetItemsAsync, this
                    // path sets _returningFromError before the popup opens.
                    _returningFromError = true;
                    await Navigator.NavigateErrorPopupPage(response?.Errors);
                }
            }
            else
            {
                // Reuses the data held on the Active tab, with the same filter and ordering as the
                // service path.
                var activeReceivedSwapBaskets = ActiveBasket.ReceivedRequestData.Where(receivedRequestData => receivedRequestData.Status == "Active").OrderBy(b => b.RequestedAt);
                ActiveReceivedSwapBaskets = new ObservableCollection<SwapBasket>(activeReceivedSwapBaskets);
            }
        }

        private async Task NavigateToReceivedSwapRequestDetailsPage(SwapBasket swapBasket)
        {
            IsBusy = true;
            // The details page always opens on the Active tab, since this list holds only active
            // received requests.
            await Navigator.NavigateToReceivedSwapRequestDetailsPage(SelectedCustomer, swapBasket.ID, swapBasket.Status, SwapRequestsTab.Active);
            IsBusy = false;
        }

        #endregion
    }
}
