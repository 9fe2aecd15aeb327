/*
 * Turns each navigation request from the swaps summary screen into a parameter set and hands it to
 * a navigation service. Pages are pushed through the main navigation service, while error messages
 * go through the separate popup service. Each method builds a fresh NavigationParameters
 * collection, keyed mostly by NavigationParameterKeys constants, and awaits the navigation so
 * callers can hold their busy or navigation flags until it completes.
 */
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Loop.Presentation.Swaps.SwapsSummary
{
    public class SwapsSummaryNavigator : BaseNavigator, ISwapsSummaryNavigator
    {
        #region Services

        private readonly INavigationService _navigationService;
        private readonly IPopupNavigationService _popupNavigationService;

        #endregion

        #region Members

        ISwapsSummaryViewModel _viewModel;

        #endregion

        #region Constructor

        public SwapsSummaryNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _navigationService = navigationService;
            _popupNavigationService = popupNavigationService;
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Keeps the view model as its swaps summary interface; the cast throws if a view model
        /// that does not implement ISwapsSummaryViewModel is passed in.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _viewModel = (ISwapsSummaryViewModel)vm;
        }

        #endregion

        #region NavigateToSwapsCalendarPage

        public async Task NavigateToSwapsCalendarPage(System.DateTime selectedDate)
        {
            // The date lets the calendar page open on a chosen day; the summary view model passes
            // today.
            var navigationParams = new Loop.Framework.Core.Navigation.NavigationParameters
            {
                { NavigationParameterKeys.SelectedDate, selectedDate }
            };

            await _navigationService
                .NavigateAsync("SwapsCalendarPage", navigationParams);
        }

        #endregion

        #region NavigateToSwapRequestsPage

        public async Task NavigateToSwapRequestsPage(Basket selectedBasket, ObservableCollection<Basket> baskets)
        {
            // The tapped basket and the full list of tabs are sent together, so the requests page
            // receives the chosen tab along with all the others.
            var navigationParams = new Loop.Framework.Core.Navigation.NavigationParameters
            {
                { NavigationParameterKeys.SelectedSwapBasket, selectedBasket },
                { NavigationParameterKeys.Baskets, baskets }
            };

            await _navigationService
                .NavigateAsync("SwapRequestsPage", navigationParams);
        }

        #endregion

        #region NavigateErrorPopupPage

        public async Task NavigateErrorPopupPage(IEnumerable<string> errorMessages)
        {
            var navigationParams = new Loop.Framework.Core.Navigation.NavigationParameters
            {
                { NavigationParameterKeys.Messages, errorMessages }
            };

            // Errors go through the popup service, not the page navigation service used by every
            // other method here.
            await _popupNavigationService
                .NavigateAsync("ErrorPopupPage", navigationParams);
        }

        #endregion

        #region NavigateToReceivedSwapRequestDetailsPage

        public async Task NavigateToReceivedSwapRequestDetailsPage(Customer customer, int swapBasketId, string swapBasketStatus, SwapRequestsTab receivedSwapRequestsTab)
        {
            // The customer is stored under the literal key "SelectedCustomer" rather than a
            // NavigationParameterKeys constant, so the details page must read it under that exact
            // string.
            var navigationParams = new Loop.Framework.Core.Navigation.NavigationParameters
            {
                { "SelectedCustomer", customer },
                { NavigationParameterKeys.SwapBasketId, swapBasketId },
                { NavigationParameterKeys.SwapStatus, swapBasketStatus },
                { NavigationParameterKeys.SwapRequestTab, receivedSwapRequestsTab }
            };

            await _navigationService
                .NavigateAsync("ReceivedSwapRequestDetailsPage", navigationParams);
        }

        #endregion
    }
}
