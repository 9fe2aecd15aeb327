/*
 * Routes the sent request details screen through two services. The confirmation and the error list
 * open as popups through the popup navigation service given to the constructor. The command status
 * page goes through the page navigation service that the base class keeps. Each method only builds
 * the parameters for its target and awaits the navigation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SentSwapRequestDetails
{
    /// <summary>
    /// From a sent request to the confirmation of cancelling or deleting it, to the status page
    /// once a new request is sent, or to the error popup.
    /// </summary>
    public class SentSwapRequestDetailsNavigator : BaseNavigator, ISentSwapRequestDetailsNavigator
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private ISentSwapRequestDetailsViewModel _viewModel;

        public SentSwapRequestDetailsNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        /// <summary>
        /// Keeps the view model typed as this screen's interface; a view model of any other type
        /// makes the cast throw an InvalidCastException.
        /// </summary>
        protected override void Setup(IViewModel vm) => _viewModel = (ISentSwapRequestDetailsViewModel)vm;

        public async Task NavigateToSwapRequestsConfirmationPopupPage(SwapBasketDetails swapBasketDetails, SwapBasketTabType basketStatus, string swapRequestAction, string swapNote)
        {
            // The tab parameter is always the sent requests tab here; the action and note are
            // passed as given, null included.
            await _popupNavigationService.NavigateAsync("SwapRequestsConfirmationPopupPage", new NavigationParameters
            {
                { NavigationParameterKeys.SwapBasketDetails, swapBasketDetails },
                { NavigationParameterKeys.SwapStatus, basketStatus },
                { NavigationParameterKeys.SwapRequestTab, SwapRequestsTab.SentRequests },
                { NavigationParameterKeys.SwapRequestAction, swapRequestAction },
                { NavigationParameterKeys.SwapNote, swapNote }
            });
        }

        public async Task NavigateToSwapsCommandStatusPage(bool isSwapCandidate)
        {
            // Pushed on the page stack, not opened as a popup; the flag is what the status page
            // reads to choose its title and offer the way back to the swaps week.
            await NavigationService.NavigateAsync("SwapsCommandStatusPage", new NavigationParameters { { NavigationParameterKeys.IsSwapCandidate, isSwapCandidate } });
        }

        public async Task NavigateErrorPopupPage(IEnumerable<string> errorMessages)
        {
            await _popupNavigationService.NavigateAsync("ErrorPopupPage", new NavigationParameters { { NavigationParameterKeys.Messages, errorMessages } });
        }
    }
}
