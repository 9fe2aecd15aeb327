/*
 * Builds parameter sets for the swap-request screens and hands each set to the navigation service,
 * which opens the target page by name. The base class receives the same navigation service, and
 * Setup keeps the view model it is given as an ISwapRequestsViewModel. The two detail methods send
 * identical parameters and differ only in the page name, while the calendar method sends just the
 * chosen date.
 */
using System;
using System.Threading.Tasks;

using Loop.Core;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapRequests
{
    public class SwapRequestsNavigator : BaseNavigator, ISwapRequestsNavigator
    {
        private readonly INavigationService _navigationService;

        private ISwapRequestsViewModel _swapRequestsViewModel;

        public SwapRequestsNavigator(INavigationService navigationService) : base(navigationService)
        {
            _navigationService = navigationService;
        }

        /// <summary>
        /// The direct cast throws InvalidCastException if a view model of any other type is passed
        /// in.
        /// </summary>
        protected override void Setup(IViewModel vm)
        {
            _swapRequestsViewModel = (ISwapRequestsViewModel) vm;
        }

        public async Task NavigateToSentSwapRequestDetailsPage(Customer customer, int swapBasketId, string basketStatusName, SwapRequestsTab selectedSwapRequestsTab)
        {
            // The customer uses a literal key while the others use shared keys, so the receiving
            // page must read the same "SelectedCustomer" string.
            var navParams = new NavigationParameters
            {
                { "SelectedCustomer", customer },
                { NavigationParameterKeys.SwapBasketId, swapBasketId },
                { NavigationParameterKeys.SwapStatus, basketStatusName },
                { NavigationParameterKeys.SwapRequestTab, selectedSwapRequestsTab }
            };

            await _navigationService.NavigateAsync("SentSwapRequestDetailsPage", navParams);
        }

        /// <summary>
        /// Any change to these keys must be matched in the sent-request method, since both detail
        /// pages rely on the same parameters.
        /// </summary>
        public async Task NavigateToReceivedSwapRequestDetailsPage(Customer customer, int swapBasketId, string basketStatusName, SwapRequestsTab selectedSwapRequestsTab)
        {
            var navParams = new NavigationParameters
            {
                { "SelectedCustomer", customer },
                { NavigationParameterKeys.SwapBasketId, swapBasketId },
                { NavigationParameterKeys.SwapStatus, basketStatusName },
                { NavigationParameterKeys.SwapRequestTab, selectedSwapRequestsTab }
            };

            await _navigationService.NavigateAsync("ReceivedSwapRequestDetailsPage", navParams);
        }

        public async Task NavigateToSwapsCalendarPage(DateTime selectedDate)
        {
            var navParams = new NavigationParameters
            {
                { NavigationParameterKeys.SelectedDate, selectedDate }
            };

            // Awaiting here means the caller's task completes only after the navigation call
            // finishes.
            await _navigationService.NavigateAsync("SwapsCalendarPage", navParams);
        }
    }
}
