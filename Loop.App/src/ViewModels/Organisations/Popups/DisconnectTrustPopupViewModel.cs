/*
 * Runs the disconnect form. OnNavigatedTo takes the organisation, the confirm command checks both
 * fields and sends the organisation's code, the trimmed user name and the password to the link
 * accounts service, and a success opens the success popup with the same organisation. The
 * _disconnected flag is set only after a successful unlink, and only then does the later back
 * navigation close this page with a refresh request.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Social.LinkAccounts;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Organisations.Popups
{
    /// <summary>
    /// Disconnects the user from an organisation, signed in with their account there. An empty
    /// field, or the server's refusal, shows as the validation message; success tells so in a popup,
    /// and closing that returns to the organisations, which reload.
    /// </summary>
    public class DisconnectTrustPopupViewModel : BaseValidationViewModel
    {
        private Customer _organisation;
        private string _userName;
        private string _password;
        /// <summary>
        /// Never cleared once set; OnNavigatedTo reads it so that only a return after a success
        /// leaves this page.
        /// </summary>
        private bool _disconnected;
        private IAsyncCommand _confirmCommand;
        private IAsyncCommand _cancelCommand;
        private readonly ILinkAccountsService _linkAccountsService;
        private readonly IPopupNavigationService _popupNavigationService;

        public DisconnectTrustPopupViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ILinkAccountsService linkAccountsService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _linkAccountsService = linkAccountsService;
            _popupNavigationService = popupNavigationService;
            // Registered under the same name that DisconnectAsync later passes to
            // GetCancellationToken.
            CancellationTokenManager.AddCancellationToken(nameof(DisconnectAsync));
        }

        public string TrustName => _organisation?.Name;

        public string UserName
        {
            get => _userName;
            set => SetProperty(ref _userName, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        /// <summary>
        /// ObservesProperty re-checks IsBusy, so the button stays disabled while an unlink request
        /// is running.
        /// </summary>
        public IAsyncCommand ConfirmCommand => _confirmCommand ??= new AsyncCommand(
            DisconnectAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        public IAsyncCommand CancelCommand => _cancelCommand ??= new AsyncCommand(
            () => NavigateBackAsync(), () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // With no organisation under the key, _organisation keeps its value; on a first visit
            // that leaves TrustName and the code sent as null.
            if (parameters.TryGetValue(NavigationParameterKeys.Customer, out Customer organisation))
            {
                _organisation = organisation;
                RaisePropertyChanged(nameof(TrustName));
            }

            // Back from the success popup: the organisations below reload.
            if (_disconnected && parameters.GetNavigationMode() == NavigationMode.Back)
            {
                await NavigateBackAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
            }
        }

        private async Task DisconnectAsync()
        {
            var message = LocalizationService.Translate("EnterUserNameAndPassword");
            // A field holding only spaces fails here, because the check uses IsNullOrWhiteSpace;
            // the message is tied to UserName.
            IsValid = Validate(() => !string.IsNullOrWhiteSpace(UserName) && !string.IsNullOrWhiteSpace(Password), message, nameof(UserName));
            if (!IsValid)
            {
                ValidationMessage = message;
                return;
            }

            IsBusy = true;
            // Only the user name is trimmed; the password goes as typed.
            var result = await _linkAccountsService.UnLinkAccountsAsync(_organisation?.Code, UserName.Trim(), Password,
                GetCancellationToken(nameof(DisconnectAsync)));
            IsBusy = false;

            // On failure the first server error is shown, or the translated UnknownError text when
            // Errors is null or empty.
            IsValid = result.IsSuccess;
            if (!result.IsSuccess)
            {
                ValidationMessage = result.Errors?.FirstOrDefault() ?? LocalizationService.Translate("UnknownError");
                return;
            }

            _disconnected = true;
            // Closing the success popup brings navigation back here in Back mode, which
            // OnNavigatedTo turns into leaving with NeedsRefresh.
            await _popupNavigationService.NavigateAsync(NavigationRoutes.DisconnectTrustSuccessPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Customer, _organisation }
            });
        }
    }
}
