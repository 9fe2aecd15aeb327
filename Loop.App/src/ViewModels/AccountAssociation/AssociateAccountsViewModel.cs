/*
 * The organisation arrives as a navigation parameter and is kept for two uses: its name on screen
 * and its code in the link request. The command checks the fields, then calls the link-accounts
 * service with the token registered in the constructor. On success it opens the success page.
 * IsBusy disables the command while a request runs.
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

namespace Loop.App.ViewModels.AccountAssociation
{
    /// <summary>
    /// Links the user's account to their account at the chosen organisation, signed in with that
    /// account's user name and password. An empty field, or the server's refusal, shows as the
    /// validation message.
    /// </summary>
    public class AssociateAccountsViewModel : BaseValidationViewModel
    {
        public AssociateAccountsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ILinkAccountsService linkAccountsService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _linkAccountsService = linkAccountsService;

            // Registered under the method's name, which is the key GetCancellationToken uses in
            // AssociateAccountsAsync.
            CancellationTokenManager.AddCancellationToken(nameof(AssociateAccountsAsync));
        }

        public string OrganizationName => _organization?.Name;

        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public IAsyncCommand AssociateAccountsCommand => _associateAccountsCommand ??= new AsyncCommand(
            AssociateAccountsAsync, () => !IsBusy).ObservesProperty(() => IsBusy);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Without this parameter, _organization stays null and the request is sent with a null
            // code.
            if (parameters.TryGetValue(NavigationParameterKeys.Customer, out Customer organization))
            {
                _organization = organization;
                RaisePropertyChanged(nameof(OrganizationName));
            }
        }

        private async Task AssociateAccountsAsync()
        {
            var message = LocalizationService.Translate("EnterUserNameAndPassword");
            // Both fields must hold non-blank text. The error is attached to Email and also shown
            // as the validation message.
            IsValid = Validate(() => !string.IsNullOrWhiteSpace(Email) && !string.IsNullOrWhiteSpace(Password), message, nameof(Email));
            if (!IsValid)
            {
                ValidationMessage = message;
                return;
            }

            IsBusy = true;
            try
            {
                // Only the email is trimmed, so the password is sent exactly as typed, surrounding
                // spaces included.
                var result = await _linkAccountsService.LinkAccountsAsync(_organization?.Code, Email.Trim(), Password,
                    GetCancellationToken(nameof(AssociateAccountsAsync)));

                IsValid = result.IsSuccess;
                if (!result.IsSuccess)
                {
                    // The first error from the server is shown. With no errors listed, a
                    // translated unknown error is shown instead.
                    ValidationMessage = result.Errors?.FirstOrDefault() ?? LocalizationService.Translate("UnknownError");
                    return;
                }

                await NavigateAsync(NavigationRoutes.AssociateAccountsSuccess);
            }
            finally
            {
                // Reset in finally, so the command is enabled again even when the request throws
                // or is cancelled.
                IsBusy = false;
            }
        }

        #region Fields

        private Customer _organization;
        private string _email;
        private string _password;
        private IAsyncCommand _associateAccountsCommand;
        private readonly ILinkAccountsService _linkAccountsService;

        #endregion
    }
}
