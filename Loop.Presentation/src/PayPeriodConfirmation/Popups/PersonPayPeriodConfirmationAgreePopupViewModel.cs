/*
 * Shows a confirmation text taken from the customer's health roster settings and, on agree, sends
 * an agreement for the pay period confirmation ID the popup was opened with. OnNavigatedTo fills
 * the ID and the message. AgreeAsync then calls the service and either closes the popup with
 * IsAgreed set to true, or hands the errors to the navigator, which replaces this popup with the
 * error popup. CanNavigate gates both commands while the request runs.
 */
using System.Threading.Tasks;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Dto.EmployeeAccess;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.PayPeriodConfirmation.Popups
{
    /// <summary>
    /// Asks the user to confirm that a pay period is right, with the organisation's own wording,
    /// and sends the agreement. The roster page learns the outcome from the IsAgreed key.
    /// </summary>
    public class PersonPayPeriodConfirmationAgreePopupViewModel : BasePopupViewModel, IPersonPayPeriodConfirmationAgreePopupViewModel
    {
        private readonly IPersonPayPeriodConfirmationsService _personPayPeriodConfirmationsService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        private readonly ILocalizationService _localizationService;

        /// <summary>
        /// Read from the navigation parameters and sent unchanged in the agreement; null if the
        /// opener passed none.
        /// </summary>
        private string _personPayPeriodConfirmationID;
        private string _healthRosterConfirmationMessage;

        public PersonPayPeriodConfirmationAgreePopupViewModel(ICancellationTokenManager cancellationTokenManager,
            IPersonPayPeriodConfirmationAgreePopupPresenter presenter,
            IPersonPayPeriodConfirmationAgreePopupNavigator navigator,
            IPersonPayPeriodConfirmationsService personPayPeriodConfirmationsService,
            IHealthRosterSettingsService healthRosterSettingsService,
            ILocalizationService localizationService) : base(cancellationTokenManager)
        {
            _personPayPeriodConfirmationsService = personPayPeriodConfirmationsService;
            _healthRosterSettingsService = healthRosterSettingsService;
            _localizationService = localizationService;

            Presenter = presenter;
            Navigator = navigator;

            Setup(presenter, navigator);

            // Both commands can execute only while CanNavigate is true, and ObservesProperty
            // re-evaluates that whenever CanNavigate changes, so a running agreement disables
            // Agree and Cancel together.
            AgreeCommand = new AsyncCommand(AgreeAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);
            CancelCommand = new AsyncCommand(Navigator.GoBack, () => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IPersonPayPeriodConfirmationAgreePopupPresenter Presenter { get; }

        public IPersonPayPeriodConfirmationAgreePopupNavigator Navigator { get; }

        public IAsyncCommand AgreeCommand { get; }

        public IAsyncCommand CancelCommand { get; }

        public string HealthRosterConfirmationMessage
        {
            get => _healthRosterConfirmationMessage;
            set => SetProperty(ref _healthRosterConfirmationMessage, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            parameters.TryGetValue(NavigationParameterKeys.PersonPayPeriodConfirmationID, out _personPayPeriodConfirmationID);

            // Without a SelectedCustomer parameter no settings are fetched and the message stays
            // null.
            if (parameters.TryGetValue(NavigationParameterKeys.SelectedCustomer, out Customer customer))
            {
                var settings = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(customer);
                // A null result, data or setting at any level gives a null message instead of an
                // exception.
                HealthRosterConfirmationMessage = settings?.Data?.LoopPayPeriodConfirmationMessage?.SettingValue;
            }
        }

        private async Task AgreeAsync()
        {
            // Disabling navigation before the await keeps a second tap from sending the agreement
            // twice.
            CanNavigate = false;
            IsBusy = true;

            var result = await _personPayPeriodConfirmationsService.AgreeDisagreePersonPayPeriodConfirmationAsync(new AgreeDisagreePersonPayPeriodConfirmationDto
            {
                PersonPayPeriodConfirmationID = _personPayPeriodConfirmationID,
                IsAgreed = true
            });

            IsBusy = false;

            // A null result counts as failure, and its errors then reach the error popup as null.
            if (result?.IsSuccess == true)
            {
                await Navigator.GoBack(new NavigationParameters { { NavigationParameterKeys.IsAgreed, true } });
            }
            else
            {
                await Navigator.NavigateToErrorPoPupPage(result?.Errors, _localizationService.Translate("Error"));
            }

            // Re-enabled after either navigation, so the commands work again if this view model
            // stays in use.
            CanNavigate = true;
        }
    }
}
