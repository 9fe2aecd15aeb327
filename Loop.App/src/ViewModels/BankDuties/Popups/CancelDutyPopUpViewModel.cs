/*
 * Drives the popup where a user picks a reason and goes on to cancel a bank duty. OnNavigatedTo
 * takes the duty and any chosen reason from the navigation parameters. On a New navigation it
 * loads the selected customer and then that customer's cancel reasons. The reason list always
 * starts with a "Select" placeholder whose ID is -1, so a reason is set even before the user picks
 * one. ShowReasonsCommand hands the list to the reasons popup, which navigates back here with the
 * picked reason. CancelBookingCommand either shows a validation error or moves on to the overview
 * popup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    public class CancelDutyPopUpViewModel : BasePopupViewModel
    {
        private List<CancelDutyReason> _reasons;
        private CancelDutyReason _reason;
        private DutyModel _bankDuty;
        private IAsyncCommand _showReasonsCommand;
        private IAsyncCommand _cancelBookingCommand;
        private readonly IHealthRosterReferenceDataService _healthRosterReferenceDataService;
        private readonly ICustomerService _customerService;
        private Customer _selectedCustomer;
        private string _selectedReasonName;
        /// <summary>
        /// Sentinel ID for the placeholder entry. CancelBookingAsync compares against it to tell
        /// "nothing chosen" from a real reason.
        /// </summary>
        private int _defaultUnselectedReasonID = -1;

        public CancelDutyPopUpViewModel(IPopupNavigationService popupNavigationService, IHealthRosterReferenceDataService healthRosterReferenceDataService, ILocalizationService localizationService, ICustomerService customerService) : base(popupNavigationService, localizationService)
        {
            _healthRosterReferenceDataService = healthRosterReferenceDataService;
            _customerService = customerService;
        }

        public string SelectedReasonName
        {
            get => _selectedReasonName;
            set => SetProperty(ref _selectedReasonName, value);
        }

        /// <summary>
        /// Both commands are disabled while a navigation or load is running. ObservesProperty
        /// re-evaluates CanExecute whenever CanNavigate or IsBusy changes.
        /// </summary>
        public IAsyncCommand ShowReasonsCommand => _showReasonsCommand ?? (_showReasonsCommand = new AsyncCommand(async () => await ShowReasonsPopupAsync(), () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate)
            .ObservesProperty(() => IsBusy));

        public IAsyncCommand CancelBookingCommand => _cancelBookingCommand ?? (_cancelBookingCommand = new AsyncCommand(async () => await CancelBookingAsync(), () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate)
            .ObservesProperty(() => IsBusy));

        /// <summary>
        /// Reads _reason, which GetReasonsAsync or a returning reasons popup sets. IsBusy stays
        /// true for the whole awaited navigation, so the commands cannot fire twice.
        /// </summary>
        private async Task CancelBookingAsync()
        {
            IsBusy = true;

            if (_reason.ID == _defaultUnselectedReasonID)
            {
                // The error popup gets this popup's route and the duty under the Data key, which
                // lets it navigate back here. OnNavigatedTo reads Data for exactly that return
                // trip.
                await PopupNavigationService.NavigateAsync(NavigationRoutes.ValidationErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Title, LocalizationService.Translate("CancelDuty") },
                    { NavigationParameterKeys.Message, LocalizationService.Translate("DutyCancelReasonMissing") },
                    { NavigationParameterKeys.NavigationUrl, NavigationRoutes.CancelDutyPopUp },
                    { NavigationParameterKeys.Data, _bankDuty },
                });
            }
            else
            {
                await PopupNavigationService.NavigateAsync(NavigationRoutes.CancelDutyOverviewPopUp, new NavigationParameters
                {
                    { NavigationParameterKeys.BankDuty, _bankDuty },
                    { NavigationParameterKeys.SelectedCancelBookingReason, _reason },
                });
            }

            IsBusy = false;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters.GetValue<DutyModel>(NavigationParameterKeys.BankDuty) != null)
            {
                _bankDuty = parameters.GetValue<DutyModel>(NavigationParameterKeys.BankDuty);
            }

            // Checked after BankDuty, so when both keys are present the duty under Data wins.
            if (parameters.GetValue<DutyModel>(NavigationParameterKeys.Data) != null)
            {
                _bankDuty = parameters.GetValue<DutyModel>(NavigationParameterKeys.Data);
            }

            // Replaced whenever one arrives, so a reason picked in the reasons popup takes effect
            // here.
            var selectedReason = parameters.GetValue<CancelDutyReason>(NavigationParameterKeys.SelectedCancelBookingReason);
            if (selectedReason != null)
            {
                _reason = selectedReason;
                SelectedReasonName = _reason.Name;
            }

            // The customer must be loaded before the reasons, because GetReasonsAsync passes
            // _selectedCustomer to the service. In other navigation modes the list and reason
            // already held are kept.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await GetSelectedCustomerAsync();
                await GetReasonsAsync();
            }
        }

        private async Task GetSelectedCustomerAsync()
        {
            IsBusy = true;
            _selectedCustomer = await _customerService.GetSelectedCustomerAsync();
            IsBusy = false;
        }

        private async Task GetReasonsAsync()
        {
            IsBusy = true;

            // The list is rebuilt from scratch with the placeholder at index 0, so it is never
            // empty even if the service returns nothing.
            _reasons = new List<CancelDutyReason>
            {
                new CancelDutyReason { ID = _defaultUnselectedReasonID, Name = LocalizationService.Translate("Select") }
            };

            var result = await _healthRosterReferenceDataService.GetDutyCancelReasonsAsync(_selectedCustomer, true);
            if (result?.Data != null)
            {
                // Entries that are null or have a blank name are dropped. If the service returns
                // A, null and B, the list becomes Select, A, B.
                _reasons.AddRange(result.Data?.Where(x => !string.IsNullOrWhiteSpace(x?.Name)) ?? new List<CancelDutyReason>());
            }

            // A reason that arrived through parameters before loading is kept. Otherwise the
            // placeholder becomes the current reason, which makes SelectedReasonName show the
            // translated "Select" text.
            if (_reason == null)
            {
                _reason = _reasons.Where(reason => reason.ID == _defaultUnselectedReasonID).FirstOrDefault();
            }

            SelectedReasonName = _reason.Name;
            // Marks the list entry whose ID matches the current reason. The reasons popup can then
            // show it as selected.
            _reasons.Where(x => x.ID == _reason.ID).FirstOrDefault().IsSelected = true;

            IsBusy = false;
        }

        private async Task ShowReasonsPopupAsync()
        {
            // Blocks both commands until the reasons popup navigation returns.
            CanNavigate = false;

            var navigationParameters = new NavigationParameters
            {
                { NavigationParameterKeys.BankDuty, _bankDuty },
                { NavigationParameterKeys.CancelBookingReasons, _reasons },
                { NavigationParameterKeys.SelectedCancelBookingReason, _reason },
            };

            await PopupNavigationService.NavigateAsync(NavigationRoutes.CancelDutyReasonsPopUp, navigationParameters);

            CanNavigate = true;
        }
    }
}
