/*
 * Opens the swap confirmation popup from the received request details page, carrying everything
 * the popup needs to act on the request; page-level back navigation comes from BaseNavigator.
 */
using System.Threading.Tasks;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.ReceivedSwapRequestDetails
{
    /// <summary>
    /// From a received request to the confirmation of accepting, declining or cancelling it.
    /// </summary>
    public class ReceivedSwapRequestDetailsNavigator : BaseNavigator, IReceivedSwapRequestDetailsNavigator
    {
        /// <summary>
        /// Popup service kept apart from the page service given to the base, since the confirmation
        /// opens as a popup over this page.
        /// </summary>
        private readonly IPopupNavigationService _popupNavigationService;
        private IReceivedSwapRequestDetailsViewModel _viewModel;

        public ReceivedSwapRequestDetailsNavigator(INavigationService navigationService, IPopupNavigationService popupNavigationService) : base(navigationService)
        {
            _popupNavigationService = popupNavigationService;
        }

        protected override void Setup(IViewModel vm) => _viewModel = (IReceivedSwapRequestDetailsViewModel)vm;

        public async Task NavigateToSwapRequestsConfirmationPopupPage(SwapBasketDetails swapBasketDetails, SwapBasketTabType swapBasketStatus, SwapRequestsTab selectedSwapRequestTab, string swapRequestAction, string note)
        {
            // These five keys are the ones SwapRequestsConfirmationPopupViewModel reads in
            // OnNavigatedTo, so renaming or dropping one leaves its field unset there; the note
            // may be null when the user typed none.
            await _popupNavigationService.NavigateAsync("SwapRequestsConfirmationPopupPage", new NavigationParameters
            {
                { NavigationParameterKeys.SwapBasketDetails, swapBasketDetails },
                { NavigationParameterKeys.SwapStatus, swapBasketStatus },
                { NavigationParameterKeys.SwapRequestTab, selectedSwapRequestTab },
                { NavigationParameterKeys.SwapRequestAction, swapRequestAction },
                { NavigationParameterKeys.SwapNote, note }
            });
        }
    }
}
