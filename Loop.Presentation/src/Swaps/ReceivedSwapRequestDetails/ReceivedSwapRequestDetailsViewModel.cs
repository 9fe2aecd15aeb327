/*
 * Shows one received swap request and offers the actions its status allows. OnNavigatedTo runs
 * only on a new navigation: it parses the status, sets the two button texts and their visibility,
 * then loads the basket details. A button press passes on its own translated text. Back leaves the
 * page, and any other text opens the confirmation popup, which matches that text to pick the swap
 * service call. CanNavigate disables both buttons while the page loads or navigates.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.ReceivedSwapRequestDetails
{
    /// <summary>
    /// One swap request a colleague sent the user. An active request can be declined or accepted,
    /// an accepted one cancelled; each action is confirmed in a popup, with the note the user
    /// adds here. Requests in any other status are shown only.
    /// </summary>
    public class ReceivedSwapRequestDetailsViewModel : BaseViewModel, IReceivedSwapRequestDetailsViewModel
    {
        private readonly ISwapService _swapService;
        private readonly ILocalizationService _localizationService;

        private Customer _selectedCustomer;
        /// <summary>
        /// Defaults to the received tab until OnNavigatedTo reads SwapRequestTab; it is passed on
        /// unchanged to the confirmation popup, where SentRequests turns any action into
        /// cancel-and-delete.
        /// </summary>
        private SwapRequestsTab _swapRequestsTab = SwapRequestsTab.ReceivedRequests;
        private SwapBasketDetails _basketDetails;
        private SwapBasketTabType _basketStatus;
        private string _firstSwapButtonText;
        private string _secondSwapButtonText;
        private bool _areSwapBasketsCommandsVisible;
        private bool _isAddNoteEntryVisible;

        public ReceivedSwapRequestDetailsViewModel(IReceivedSwapRequestDetailsPresenter presenter,
            IReceivedSwapRequestDetailsNavigator navigator,
            ICancellationTokenManager cancellationTokenManager,
            ISwapService swapService,
            ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            _swapService = swapService;
            _localizationService = localizationService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);
            // The page starts in the loading state and moves to the default state only at the end
            // of OnNavigatedTo.
            Presenter.SetLoadingState();

            // Each button sends its current text as the action, so the text set by
            // SetSwapButtonsOptions decides what a press does.
            FirstSwapButtonCommand = new AsyncCommand(() => TakeActionAsync(FirstSwapButtonText), () => CanNavigate).ObservesProperty(() => CanNavigate);
            SecondSwapButtonCommand = new AsyncCommand(() => TakeActionAsync(SecondSwapButtonText), () => CanNavigate).ObservesProperty(() => CanNavigate);
            // Only reveals the note entry; it runs regardless of CanNavigate.
            SetAddNoteEntryVisibilityCommand = new AsyncCommand(() => { IsAddNoteEntryVisible = true; return Task.CompletedTask; });
        }

        public IReceivedSwapRequestDetailsPresenter Presenter { get; }

        public IReceivedSwapRequestDetailsNavigator Navigator { get; }

        public IAsyncCommand FirstSwapButtonCommand { get; }

        public IAsyncCommand SecondSwapButtonCommand { get; }

        public IAsyncCommand SetAddNoteEntryVisibilityCommand { get; }

        public SwapBasketDetails BasketDetails
        {
            get => _basketDetails;
            set
            {
                SetProperty(ref _basketDetails, value);
                // HasNotes is computed from BasketDetails, so its change must be raised here by
                // hand.
                OnPropertyChanged(nameof(HasNotes));
            }
        }

        public bool HasNotes => BasketDetails?.Notes?.Any() == true;

        public SwapBasketTabType BasketStatus
        {
            get => _basketStatus;
            set => SetProperty(ref _basketStatus, value);
        }

        public string FirstSwapButtonText
        {
            get => _firstSwapButtonText;
            set => SetProperty(ref _firstSwapButtonText, value);
        }

        public string SecondSwapButtonText
        {
            get => _secondSwapButtonText;
            set => SetProperty(ref _secondSwapButtonText, value);
        }

        public bool AreSwapBasketsCommandsVisible
        {
            get => _areSwapBasketsCommandsVisible;
            set => SetProperty(ref _areSwapBasketsCommandsVisible, value);
        }

        public bool IsAddNoteEntryVisible
        {
            get => _isAddNoteEntryVisible;
            set => SetProperty(ref _isAddNoteEntryVisible, value);
        }

        /// <summary>
        /// Written by the view and passed as it is to the confirmation popup; it raises no change
        /// notification.
        /// </summary>
        public string Note { get; set; }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Any navigation mode other than New, such as coming back to this page, leaves the
            // loaded state as it is.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            CanNavigate = false;

            parameters.TryGetValue(NavigationParameterKeys.SelectedCustomer, out _selectedCustomer);
            parameters.TryGetValue(NavigationParameterKeys.SwapRequestTab, out _swapRequestsTab);

            // The lists pass the request's own status text; expired, revoked and cancelled
            // requests all belong to the removed basket.
            parameters.TryGetValue(NavigationParameterKeys.SwapStatus, out string status);
            // For example, the text "Active" parses to Active and shows Decline and Accept; a
            // missing or unmatched text falls to Removed and hides the buttons.
            BasketStatus = Enum.TryParse(status, out SwapBasketTabType basketStatus) ? basketStatus : SwapBasketTabType.Removed;
            SetSwapButtonsOptions(BasketStatus);

            // Without a SwapBasketId the details stay null; a failed or empty result becomes an
            // empty SwapBasketDetails, so bindings still have an object.
            if (parameters.TryGetValue(NavigationParameterKeys.SwapBasketId, out int swapBasketId))
            {
                var result = await _swapService.GetReceivingSwapBasketDetails(_selectedCustomer, swapBasketId);
                BasketDetails = result?.Data ?? new SwapBasketDetails();
            }

            Presenter.SetDefaultState();
            CanNavigate = true;
        }

        private void SetSwapButtonsOptions(SwapBasketTabType status)
        {
            switch (status)
            {
                case SwapBasketTabType.Active:
                    SetButtonsText("Decline", "Accept");
                    break;
                // An accepted request offers Back instead of Decline; TakeActionAsync turns Back
                // into plain back navigation, while Cancel goes on to the popup.
                case SwapBasketTabType.Accepted:
                    SetButtonsText("Back", "Cancel");
                    break;
                // Removed and every other status show no action buttons.
                default:
                    AreSwapBasketsCommandsVisible = false;
                    return;
            }

            AreSwapBasketsCommandsVisible = true;
        }

        private void SetButtonsText(string firstButtonText, string secondButtonText)
        {
            // Texts are stored translated, and TakeActionAsync and the confirmation popup both
            // compare against Translate of the same keys, so the keys here must stay in step with
            // theirs.
            FirstSwapButtonText = _localizationService.Translate(firstButtonText);
            SecondSwapButtonText = _localizationService.Translate(secondButtonText);
        }

        private async Task TakeActionAsync(string swapRequestAction)
        {
            CanNavigate = false;

            if (swapRequestAction == _localizationService.Translate("Back"))
            {
                await Navigator.GoBack();
            }
            else
            {
                await Navigator.NavigateToSwapRequestsConfirmationPopupPage(BasketDetails, BasketStatus, _swapRequestsTab, swapRequestAction, Note);
            }

            CanNavigate = true;
        }
    }
}
