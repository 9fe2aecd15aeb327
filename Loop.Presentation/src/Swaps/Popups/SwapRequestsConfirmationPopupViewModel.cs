/*
 * Confirms and carries out one action on a swap request. OnNavigatedTo reads the basket details,
 * status, tab, action text and note that the details page passes. ConfirmAsync then calls
 * TakeActionAsync, which picks the swap service call, and hands the outcome to the navigator: the
 * status page on success, the error popup otherwise. CanNavigate disables Confirm and Cancel while
 * the call runs.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.Swaps;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.Popups
{
    /// <summary>
    /// Asks the user to confirm an action on a swap request and takes it. The action arrives as
    /// the translated text of the button that opened the popup, so it is matched against the same
    /// translations: on a sent request Delete or Cancel withdraws it; on a received request Accept
    /// and Decline answer it and Cancel withdraws an acceptance.
    /// </summary>
    public class SwapRequestsConfirmationPopupViewModel : BasePopupViewModel, ISwapRequestsConfirmationPopupViewModel
    {
        private readonly ISwapService _swapService;
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// These fields are filled only in OnNavigatedTo; the keys must match those set by the
        /// opening navigator.
        /// </summary>
        private SwapBasketDetails _swapBasketDetails;
        private SwapBasketTabType _swapBasketStatus;
        private SwapRequestsTab _swapRequestsTab;
        /// <summary>
        /// Translated button text, such as the result of Translate("Accept"); it is used as the
        /// title, in the message and to choose the service call.
        /// </summary>
        private string _swapRequestAction;
        private string _swapNote;
        private string _message;

        public SwapRequestsConfirmationPopupViewModel(ICancellationTokenManager cancellationTokenManager,
            ISwapRequestsConfirmationPopupPresenter presenter,
            ISwapRequestsConfirmationPopupNavigator navigator,
            ISwapService swapService,
            ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            _swapService = swapService;
            _localizationService = localizationService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            ConfirmCommand = new AsyncCommand(ConfirmAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
            CancelCommand = new AsyncCommand(Navigator.GoBack, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public ISwapRequestsConfirmationPopupPresenter Presenter { get; }

        public ISwapRequestsConfirmationPopupNavigator Navigator { get; }

        public IAsyncCommand ConfirmCommand { get; }

        public IAsyncCommand CancelCommand { get; }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            parameters.TryGetValue(NavigationParameterKeys.SwapBasketDetails, out _swapBasketDetails);
            parameters.TryGetValue(NavigationParameterKeys.SwapStatus, out _swapBasketStatus);
            parameters.TryGetValue(NavigationParameterKeys.SwapRequestTab, out _swapRequestsTab);
            parameters.TryGetValue(NavigationParameterKeys.SwapRequestAction, out _swapRequestAction);
            parameters.TryGetValue(NavigationParameterKeys.SwapNote, out _swapNote);

            Title = _swapRequestAction;
            // An action text A and a person name N give "A N?"; with no details the name part is
            // empty.
            Message = $"{_swapRequestAction} {_swapBasketDetails?.PersonName}?";
        }

        private async Task ConfirmAsync()
        {
            CanNavigate = false;
            IsBusy = true;

            var result = await TakeActionAsync();

            IsBusy = false;

            // A null result is treated as failure, and its errors reach the error popup as null.
            if (result?.IsSuccess == true)
            {
                // The status page receives the person's name, the basket status and the action
                // text.
                await Navigator.NavigateToSwapsCommandStatusPage(_swapBasketDetails.PersonName, _swapBasketStatus, _swapRequestAction);
            }
            else
            {
                await Navigator.NavigateErrorPopupPage(result?.Errors);
            }

            CanNavigate = true;
        }

        private Task<CommandResult<bool>> TakeActionAsync()
        {
            var details = _swapBasketDetails;

            // On the sent tab the action text is not inspected: any confirmed action withdraws and
            // deletes the request, using the basket's ID and lock version.
            if (_swapRequestsTab == SwapRequestsTab.SentRequests)
            {
                return _swapService.CancelAndDeleteSwapRequest(details.SwapBasketId, details.SwapBasketLockVersion, swapNote: _swapNote);
            }

            // Matching compares the action text with the current translation, so it holds only if
            // the opener translated the same key. For example, a text equal to
            // Translate("Decline") skips this branch and takes the next.
            if (_swapRequestAction == _localizationService.Translate("Accept"))
            {
                return _swapService.AcceptSwapRequest(details.SwapRecipientId, details.SwapRecipientLockVersion, details.SwapBasketId, details.SwapBasketLockVersion, swapNote: _swapNote);
            }

            if (_swapRequestAction == _localizationService.Translate("Decline"))
            {
                return _swapService.DeclineSwapRequest(details.SwapRecipientId, details.SwapRecipientLockVersion, details.SwapBasketId, details.SwapBasketLockVersion, swapNote: _swapNote);
            }

            // Any other action on a received request, such as the translated Cancel shown for
            // accepted requests, withdraws the user's acceptance.
            return _swapService.CancelSwapRequestAsRecipient(details.SwapRecipientId, details.SwapRecipientLockVersion, details.SwapBasketId, details.SwapBasketLockVersion, swapNote: _swapNote);
        }
    }
}
