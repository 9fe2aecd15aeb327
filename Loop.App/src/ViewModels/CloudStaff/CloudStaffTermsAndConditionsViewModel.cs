/*
 * Runs the cloud staff agreement step. On first arrival OnNavigatedTo stores the incoming
 * parameters, loads the selected customer and shows that customer's terms text. AgreeAsync checks
 * both tick boxes, opts the current user in for that customer, syncs app features and moves on to
 * the success page, or shows an error popup. The stored customer and parameters link the two
 * steps: the opt-in uses the customer loaded on arrival, and CloudStaffFlow.Pass forwards only the
 * notification and the menu flag, so later pages can leave the way the user came in.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Services;
using Loop.Core.Users;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CloudStaff
{
    /// <summary>
    /// The cloud staff terms. Agreeing needs both the terms and the privacy policy ticked; it opts
    /// the user in, reloads the organisation's features (so the menu reads the user as opted in)
    /// and opens the success page.
    /// </summary>
    public class CloudStaffTermsAndConditionsViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly ICustomerService _customerService;
        private readonly ICloudStaffService _cloudStaffService;
        private readonly IUserContext _userContext;
        private readonly ISynchronizationService _synchronizationService;
        /// <summary>
        /// Starts empty so Pass still works if no fresh navigation ever stored real parameters.
        /// </summary>
        private INavigationParameters _parameters = new NavigationParameters();
        /// <summary>
        /// Set on arrival and reused by AgreeAsync; it stays null until that load finishes.
        /// </summary>
        private Customer _customer;
        private string _termsAndConditions;
        private bool _termsAndConditionsCheckedState;
        private bool _privacyCheckedState;
        private IAsyncCommand _agreeCommand;

        public CloudStaffTermsAndConditionsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            ICloudStaffService cloudStaffService,
            IUserContext userContext,
            ISynchronizationService synchronizationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _customerService = customerService;
            _cloudStaffService = cloudStaffService;
            _userContext = userContext;
            _synchronizationService = synchronizationService;
        }

        public string TermsAndConditions
        {
            get => _termsAndConditions;
            set => SetProperty(ref _termsAndConditions, value);
        }

        public bool TermsAndConditionsCheckedState
        {
            get => _termsAndConditionsCheckedState;
            set => SetProperty(ref _termsAndConditionsCheckedState, value);
        }

        public bool PrivacyCheckedState
        {
            get => _privacyCheckedState;
            set => SetProperty(ref _privacyCheckedState, value);
        }

        /// <summary>
        /// Disabled while busy, which covers both the terms load and the opt-in request, so Agree
        /// cannot start a second opt-in while one is running.
        /// </summary>
        public IAsyncCommand AgreeCommand => _agreeCommand ??= new AsyncCommand(AgreeAsync, () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // Kept only on a fresh navigation, so coming back from another page does not replace
            // the parameters the flow started with.
            _parameters = parameters;
            IsBusy = true;
            _customer = await _customerService.GetSelectedCustomerAsync();
            var result = await _cloudStaffService.GetTermsAndConditions(_customer);
            TermsAndConditions = result?.Data;
            IsBusy = false;
        }

        public async Task AgreeAsync()
        {
            // Both boxes must be ticked; otherwise a validation popup explains this and nothing is
            // sent.
            if (!TermsAndConditionsCheckedState || !PrivacyCheckedState)
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ValidationErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, LocalizationService.Translate("OptIntoCloudStaff") },
                    { NavigationParameterKeys.Message, LocalizationService.Translate("PleaseReadThisInformationThenAcceptAtTheBottomOfThisPage") }
                });
                return;
            }

            IsBusy = true;
            var result = await _cloudStaffService.OptInAsync(_customer, _userContext.HealthRosterPersonId);
            IsBusy = false;

            // Comparing with true counts a null result as a failure, the same as an unsuccessful
            // one.
            if (result?.IsSuccess == true)
            {
                // Awaited before navigating so the features are refreshed by the time the success
                // page opens.
                await _synchronizationService.SyncAppFeatures(null);
                await NavigateAsync(NavigationRoutes.SuccessfullyJoinedCloudStaff, CloudStaffFlow.Pass(_parameters));
            }
            else
            {
                // Shows the service's errors, or a single translated fallback message when the
                // result or its error list is null.
                await _popupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result?.Errors ?? new List<string> { LocalizationService.Translate("RestApiUnknownErrorMessage") } }
                });
            }
        }
    }
}
