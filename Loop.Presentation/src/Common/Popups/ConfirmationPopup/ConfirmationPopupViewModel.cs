/*
 * Asks the user to confirm or cancel an action and reports the choice to the previous screen. The
 * title and message are always the same translated texts, whatever parameters arrive. Confirm goes
 * back with Confirmed set to true, while Cancel goes back with no parameters, so the caller tells
 * them apart by whether the Confirmed key is present. Both commands are disabled while a
 * navigation is under way.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups.ConfirmationPopup
{
    public class ConfirmationPopupViewModel : BasePopupViewModel, IConfirmationPopupViewModel
    {
        #region --- Private Fields ---
        private readonly ILocalizationService _localizationService;
        string _message;

        IAsyncCommand _cancelCommand;
        IAsyncCommand _confirmCommand;

        #endregion

        #region --- Constructor ---

        public ConfirmationPopupViewModel(ICancellationTokenManager cancellationTokenManager,
             IConfirmationPopupPresenter presenter,
             IConfirmationPopupNavigator navigator,
             ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            Presenter = presenter;
            Navigator = navigator;
            Setup(presenter, navigator);
            _localizationService = localizationService;
        }

        #endregion


        #region --- IConfirmationPopupViewModel ---

        public IConfirmationPopupPresenter Presenter { get; }

        public IConfirmationPopupNavigator Navigator { get; }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        /// <summary>
        /// Both commands are created on first access and stay enabled only while CanNavigate is
        /// true, and they re-check that condition each time CanNavigate changes.
        /// </summary>
        public IAsyncCommand ConfirmCommand => _confirmCommand ?? (_confirmCommand = new AsyncCommand(async () => { await ConfirmAsync(); }, () => CanNavigate).ObservesProperty(() => CanNavigate));

        public IAsyncCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new AsyncCommand(async () => { await CancelAsync(); }, () => CanNavigate).ObservesProperty(() => CanNavigate));

        #endregion

        /// <summary>
        /// The incoming parameters are ignored, so every confirmation shows the CancelThisAction
        /// title and the AreYouSureYouWantToCancelThisAction message.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters navigationParameters)
        {
            Title = _localizationService.Translate("CancelThisAction");
            Message = _localizationService.Translate("AreYouSureYouWantToCancelThisAction");
        }

        #region --- Protected Methods ---

        protected async Task ConfirmAsync()
        {
            // Turning CanNavigate off disables both commands until GoBack completes, so a second
            // tap cannot start another navigation.
            CanNavigate = false;

            var parameters = new NavigationParameters { { NavigationParameterKeys.Confirmed, true } };
            await Navigator.GoBack(parameters);

            CanNavigate = true;
        }

        protected async Task CancelAsync()
        {
            CanNavigate = false;

            await Navigator.GoBack();

            CanNavigate = true;
        }

        #endregion
    }
}
