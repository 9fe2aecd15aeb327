/*
 * Leaves the swap confirmation popup by one of two routes. On success it closes the popup and
 * pushes the status page onto the main page stack through INavigationService. On failure it closes
 * the popup and opens the error popup on the popup stack.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.Popups
{
    /// <summary>
    /// Leaves the confirmation popup for the status page once the action is taken, or for the
    /// error popup when it is refused.
    /// </summary>
    public class SwapRequestsConfirmationPopupNavigator : BasePopupNavigator, ISwapRequestsConfirmationPopupNavigator
    {
        /// <summary>
        /// Page navigation service, kept apart from the base's popup service, because the status
        /// page is a full page and not a popup.
        /// </summary>
        private readonly INavigationService _navigationService;
        private ISwapRequestsConfirmationPopupViewModel _viewModel;

        public SwapRequestsConfirmationPopupNavigator(IPopupNavigationService popupNavigationService, INavigationService navigationService) : base(popupNavigationService)
        {
            _navigationService = navigationService;
        }

        protected override void Setup(IViewModel vm) => _viewModel = (ISwapRequestsConfirmationPopupViewModel)vm;

        public async Task NavigateToSwapsCommandStatusPage(string personName, SwapBasketTabType basketStatusName, string swapRequestAction)
        {
            // The popup is closed before the status page is pushed, so it is not left open over
            // the new page.
            await PopupNavigationService.GoBackAsync();
            await _navigationService.NavigateAsync("SwapsCommandStatusPage", new NavigationParameters
            {
                { NavigationParameterKeys.PersonName, personName },
                { NavigationParameterKeys.SwapStatus, basketStatusName },
                { NavigationParameterKeys.SwapRequestAction, swapRequestAction }
            });
        }

        public async Task NavigateErrorPopupPage(IEnumerable<string> errorMessages)
        {
            await PopupNavigationService.GoBackAsync();
            // Only the messages are passed; unlike the agree popup's error route, no title is
            // given.
            await PopupNavigationService.NavigateAsync("ErrorPopupPage", new NavigationParameters { { NavigationParameterKeys.Messages, errorMessages } });
        }
    }
}
