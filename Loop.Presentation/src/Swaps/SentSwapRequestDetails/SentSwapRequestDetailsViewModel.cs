/*
 * Backs a page that shows the details of one swap basket, in one of two modes. One mode is a
 * request already sent or outgoing, reached with a basket id and tab status. The other is a
 * candidate swap about to be sent, reached with a candidate id and a warnings flag. On a new
 * navigation, OnNavigatedTo reads the selected customer first, because both swap-service loads
 * pass it, then loads the basket and derives colours, button labels and visibility flags from it.
 * The send and cancel/delete commands lock their buttons and navigation, await the service or a
 * popup, then unlock and return the presenter to its default state.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using Loop.Framework.Core.Mvvm;
using Loop.Core.Roster.Services;
using Loop.Core.Roster.Models.Swaps;
using Loop.Framework.Commands;
using System.Windows.Input;
using Loop.Framework.Core.Navigation;
using Loop.Core.Abstractions;
using Loop.Core.RequestHandlers;
using Loop.Presentation.Styling;
using Loop.Presentation.Abstractions;
using System.Linq;
using Loop.Core.Customers;
using Xamarin.Forms;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.AppModel;

namespace Loop.Presentation.Swaps.SentSwapRequestDetails
{
    public class SentSwapRequestDetailsViewModel : BaseViewModel, ISentSwapRequestDetailsViewModel
    {
        #region Fields

        readonly ISwapService _swapService;
        readonly ILocalizationService _localizationService;
        private SwapBasketDetails _basketDetails;
        private ObservableRangeCollection<SwapNote> _notes;
        private Customer _selectedCustomer;
        private Color _originalDutyAssignmentColor;
        private Color _replacementDutyAssignmentColor;

        /// <summary>
        /// Starts true so the Back/Cancel/Delete buttons work at once; CancelOrDeleteSwapRequest
        /// turns it off only while its confirmation popup is awaited.
        /// </summary>
        private bool _areSwapCommandButtonsEnabled = true;
        private bool _areSwapBasketsCommandsVisible;
        private bool _hasNotes;
        private bool _isAddNoteEntryVisible;
        private bool _isAddNoteButtonVisible;
        /// <summary>
        /// Starts true and is only cleared by SetAddNoteEntryVisibility; nothing in this class sets
        /// it back.
        /// </summary>
        private bool _isAddNoteButtonEnabled = true;
        private bool _areSendSwapRequestCommandsVisible;
        /// <summary>
        /// Set only on the candidate path in OnNavigatedTo, together with
        /// AreSendSwapRequestCommandsVisible.
        /// </summary>
        private bool _isFromSendSwapRequestPath;
        private bool _hasSwapWarnings;
        /// <summary>
        /// Starts true; SendSwapRequest clears it for the duration of a send so a second tap cannot
        /// start a parallel request.
        /// </summary>
        private bool _isSendButtonEnabled = true;

        private string _firstSwapButtonText;
        private string _secondSwapButtonText;
        private SwapBasketTabType _basketStatus;

        #endregion

        #region Constructors

        public SentSwapRequestDetailsViewModel(
            ISentSwapRequestDetailsPresenter presenter,
            ISentSwapRequestDetailsNavigator navigator,
            ICancellationTokenManager cancellationTokenManager,
            ISwapService swapService,
            ILocalizationService localizationService)
            : base(cancellationTokenManager)
        {
            _swapService = swapService;
            _localizationService = localizationService;
            Presenter = presenter;
            Navigator = navigator;


            // The presenter is put in its loading state here; in this class only the end of
            // SendSwapRequest or CancelOrDeleteSwapRequest calls SetDefaultState.
            Setup(presenter, navigator);
            Presenter.SetLoadingState();

            // Both async commands wrap methods that manage their own busy flags, so the command
            // objects add no state of their own.
            CancelAndDeleteCommand = new AsyncCommand(CancelOrDeleteSwapRequest);
            SendSwapRequestCommand = new AsyncCommand(SendSwapRequest);
            SetAddNoteEntryVisibilityCommand = new Command(SetAddNoteEntryVisibility);
        }

        #endregion

        #region Properties

        public ISentSwapRequestDetailsPresenter Presenter { get; }

        public ISentSwapRequestDetailsNavigator Navigator { get; }

        public ICommand CancelAndDeleteCommand { get; }

        public ICommand SendSwapRequestCommand { get; }

        public ICommand SetAddNoteEntryVisibilityCommand { get; }

        public Color OriginalDutyAssignmentColor
        {
            get => _originalDutyAssignmentColor;
            set => SetProperty(ref _originalDutyAssignmentColor, value);
        }

        public Color ReplacementDutyAssignmentColor
        {
            get => _replacementDutyAssignmentColor;
            set => SetProperty(ref _replacementDutyAssignmentColor, value);
        }

        public SwapBasketDetails BasketDetails
        {
            get => _basketDetails;
            set => SetProperty(ref _basketDetails, value);
        }

        public bool AreSwapCommandButtonsEnabled
        {
            get => _areSwapCommandButtonsEnabled;
            set => SetProperty(ref _areSwapCommandButtonsEnabled, value);
        }

        public bool AreSwapBasketsCommandsVisible
        {
            get => _areSwapBasketsCommandsVisible;
            set => SetProperty(ref _areSwapBasketsCommandsVisible, value);
        }

        public bool IsAddNoteButtonVisible
        {
            get => _isAddNoteButtonVisible;
            set => SetProperty(ref _isAddNoteButtonVisible, value);
        }

        public bool AreSendSwapRequestCommandsVisible
        {
            get => _areSendSwapRequestCommandsVisible;
            set => SetProperty(ref _areSendSwapRequestCommandsVisible, value);
        }

        public bool IsFromSendSwapRequestPath
        {
            get => _isFromSendSwapRequestPath;
            set => SetProperty(ref _isFromSendSwapRequestPath, value);
        }

        public bool IsSendButtonEnabled
        {
            get => _isSendButtonEnabled;
            set => SetProperty(ref _isSendButtonEnabled, value);
        }

        /// <summary>
        /// Plain auto-property with no change notification; its value is read by SendSwapRequest
        /// and by the confirmation popup navigation.
        /// </summary>
        public string Note { get; set; }

        public string SwapNote { get; set; }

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

        public SwapBasketTabType BasketStatus
        {
            get => _basketStatus;
            set => SetProperty(ref _basketStatus, value);
        }

        public ObservableRangeCollection<SwapNote> Notes
        {
            get => _notes;
            set
            {
                // HasNotes is recomputed only when a different collection reference is assigned.
                // Items added to the same collection later do not update it. A null or empty
                // collection gives false.
                if (SetProperty(ref _notes, value))
                {
                    HasNotes = value != null && value.Any();
                }
            }
        }

        public bool HasSwapWarnings
        {
            get => _hasSwapWarnings;
            set => SetProperty(ref _hasSwapWarnings, value);
        }

        public bool HasNotes
        {
            get => _hasNotes;
            set => SetProperty(ref _hasNotes, value);
        }

        /// <summary>
        /// Raised by SetAddNoteEntryVisibility so the view can focus its note editor; the
        /// null-conditional call makes it harmless when no view has subscribed.
        /// </summary>
        public event Action RequestFocusEditor;

        public bool IsAddNoteEntryVisible
        {
            get => _isAddNoteEntryVisible;
            set => SetProperty(ref _isAddNoteEntryVisible, value);
        }

        public bool IsAddNoteButtonEnabled
        {
            get => _isAddNoteButtonEnabled;
            set => SetProperty(ref _isAddNoteButtonEnabled, value);
        }

        #endregion

        #region Methods

        /// <summary>
        /// async void because it overrides a navigation hook; exceptions thrown after the first
        /// await are not observed by the caller. Parameters are only read on a new navigation, so
        /// returning to the page keeps the current state.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            IsBusy = true;
            // IsBusy and CanNavigate stay locked across the awaited loads below and are released
            // only at the end of the method.
            CanNavigate = false;

            // On back or other navigation modes the block is skipped, so the loaded basket, flags
            // and note are kept as they are.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                if (parameters.TryGetValue("SelectedCustomer", out Customer selectedCustomer))
                {
                    _selectedCustomer = selectedCustomer;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SwapBasketId, out int swapBasketId))
                {
                    // The customer captured above is passed into the service call; if no
                    // SelectedCustomer parameter was supplied, the field keeps its earlier value.
                    BasketDetails = await GetRequestingSwapBasketDetails(swapBasketId);
                    SetDutyAssignmentColors();
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SwapStatus, out SwapBasketTabType swapStatus))
                {
                    BasketStatus = swapStatus;
                    SetSwapsButtonsOptions(swapStatus);
                    // Reads Notes from the basket loaded by the basket-id branch above, so this
                    // branch relies on that parameter having been supplied as well.
                    Notes = BasketDetails.Notes;
                }

                // Both keys must be present. If a basket id was also given, this load replaces the
                // BasketDetails fetched above, and the colours are recomputed for the new basket.
                if (parameters.TryGetValue(NavigationParameterKeys.SwapCandidateId, out int swapCandidateId) &&
                    parameters.TryGetValue(NavigationParameterKeys.HasSwapWarnings, out bool hasSwapWarnings))
                {
                    BasketDetails = await GetCandidateSwapBasketDetails(swapCandidateId);
                    SetDutyAssignmentColors();
                    // The chained assignment sets both flags to true in one statement.
                    AreSendSwapRequestCommandsVisible = IsFromSendSwapRequestPath = true;
                    IsAddNoteButtonVisible = true;
                    HasSwapWarnings = hasSwapWarnings;
                }

                if (parameters.TryGetValue(NavigationParameterKeys.SwapNote, out string swapNote))
                {
                    Note = swapNote;
                }
            }

            IsBusy = false;
            CanNavigate = true;
        }

        private void SetDutyAssignmentColors()
        {
            // The null-conditional means a basket without an original or replacement duty
            // assignment passes a null shift type to the colour helper.
            OriginalDutyAssignmentColor = RosterColorHelper.GetAvailableShiftTypeColor(BasketDetails.OriginalDutyAssignment?.ShiftType);
            ReplacementDutyAssignmentColor = RosterColorHelper.GetAvailableShiftTypeColor(BasketDetails.ReplacementDutyAssignment?.ShiftType);
        }

        public async Task<SwapBasketDetails> GetRequestingSwapBasketDetails(int basketId)
        {
            // This nested busy handling sets IsBusy false when the load finishes, while
            // OnNavigatedTo is still running.
            IsBusy = true;

            var swapDetails = await _swapService.GetRequestingSwapBasketDetails(_selectedCustomer, basketId);

            IsBusy = false;

            // A response without Data yields an empty SwapBasketDetails instead of null, so later
            // property reads such as BasketDetails.Notes do not dereference null.
            return swapDetails.Data ?? new SwapBasketDetails();
        }

        public async Task SendSwapRequest()
        {
            Presenter.SetLoadingState();
            CanNavigate = false;

            IsSendButtonEnabled = false;

            // A basket loaded through the requesting path, or an empty fallback basket, can lack a
            // candidate id. In that case an error popup is shown and the service is not called.
            if (BasketDetails.SwapCandidateId == null)
            {
                await Navigator.NavigateErrorPopupPage(new List<string> { "Error: no candidate information" });
            }
            else
            {
                // Sends the basket id, candidate id, lock version and the current Note; the fourth
                // argument is always null here.
                var result = await _swapService.SendSwapRequest(
                    BasketDetails.SwapBasketId,
                    BasketDetails.SwapCandidateId.Value,
                    BasketDetails.SwapBasketLockVersion,
                    null,
                    Note);

                // A null result fails the pattern as well, so it goes to the error branch with
                // null errors passed to the popup.
                if (result?.IsSuccess is true)
                {
                    await Navigator.NavigateToSwapsCommandStatusPage(true);
                }
                else
                {
                    await Navigator.NavigateErrorPopupPage(result?.Errors);
                }
            }

            // These lines run after either branch, so the button, navigation and presenter state
            // are restored whether the send succeeded or failed.
            IsSendButtonEnabled = true;
            CanNavigate = true;
            Presenter.SetDefaultState();
        }

        public async Task CancelOrDeleteSwapRequest()
        {
            Presenter.SetLoadingState();

            AreSwapCommandButtonsEnabled = false;
            CanNavigate = false;

            // The translated second-button label ("Delete" or "Cancel") is passed along with the
            // basket, tab status and note, so the popup receives the same wording the user tapped.
            await Navigator.NavigateToSwapRequestsConfirmationPopupPage(BasketDetails, BasketStatus, SecondSwapButtonText, Note);

            AreSwapCommandButtonsEnabled = true;
            CanNavigate = true;
            Presenter.SetDefaultState();
        }

        public async Task<SwapBasketDetails> GetCandidateSwapBasketDetails(int candidateId)
        {
            IsBusy = true;

            var swapDetails = await _swapService.GetCandidateSwapBasketDetails(_selectedCustomer, candidateId);

            IsBusy = false;

            return swapDetails.Data ?? new SwapBasketDetails();
        }

        private void SetSwapsButtonsOptions(SwapBasketTabType status)
        {
            // Statuses other than Outgoing and SentRequests leave both labels null and both
            // visibility flags false, hiding the basket command buttons and the add-note button.
            switch (status)
            {
                case SwapBasketTabType.Outgoing:
                    SetButtonsText("Back", "Delete");
                    AreSwapBasketsCommandsVisible = true;
                    IsAddNoteButtonVisible = true;
                    break;

                case SwapBasketTabType.SentRequests:
                    SetButtonsText("Back", "Cancel");
                    AreSwapBasketsCommandsVisible = true;
                    IsAddNoteButtonVisible = true;
                    break;
            }
        }

        private void SetButtonsText(string firstButtonText, string secondButtonText)
        {
            // The English words are used as translation keys; whatever Translate returns is stored
            // as the bound button text.
            FirstSwapButtonText = _localizationService.Translate(firstButtonText);
            SecondSwapButtonText = _localizationService.Translate(secondButtonText);
        }

        private void SetAddNoteEntryVisibility()
        {
            // After one tap the entry is visible and the add-note button disabled, so tapping
            // again cannot reopen or refocus it.
            IsAddNoteEntryVisible = true;
            IsAddNoteButtonEnabled = false;
            RequestFocusEditor?.Invoke();
        }

        #endregion
    }
}
