/*
 * Shows a booked duty with the cancel reason picked on the previous popup and, on confirm, sends
 * the cancellation. Initialize must run before ConfirmAsync, since it fills the duty and the
 * reason that the cancel call sends. The time, location and address properties read straight from
 * BankDuty, so they are announced by hand after it is set. During the call, navigation is blocked
 * and the busy flag is on. The result then decides between closing all popups with a roster
 * refresh flag and opening the error popup.
 */
using System;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Services;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Last step of cancelling a booked duty: shows the duty and the reason chosen, and on confirm
    /// cancels the assignment. Success closes every popup and asks the roster to refresh; a failure
    /// shows the errors.
    /// </summary>
    public class CancelDutyOverviewPopUpViewModel : BasePopupViewModel, IInitialize
    {
        private readonly IBankDutiesService _bankDutiesService;
        private readonly ICustomerService _customerService;
        private DutyModel _bankDuty;
        private CancelDutyReason _reason;
        private string _title;
        private string _subTitle;
        private Color _dutyColor;

        public CancelDutyOverviewPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService,
            IBankDutiesService bankDutiesService, ICustomerService customerService)
            : base(popupNavigationService, localizationService)
        {
            _bankDutiesService = bankDutiesService;
            _customerService = customerService;
        }

        public DutyModel BankDuty
        {
            get => _bankDuty;
            set => SetProperty(ref _bankDuty, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string SubTitle
        {
            get => _subTitle;
            set => SetProperty(ref _subTitle, value);
        }

        public Color DutyColor
        {
            get => _dutyColor;
            set => SetProperty(ref _dutyColor, value);
        }

        /// <summary>
        /// These have no field of their own and are derived from BankDuty; a missing duty gives
        /// DateTime's default value, no location and a null address.
        /// </summary>
        public DateTime StartTime => BankDuty?.StartDate ?? default;

        public DateTime EndTime => BankDuty?.EndDate ?? default;

        public bool HasLocation => BankDuty?.HasLocation == true;

        public string Address => BankDuty?.Address;

        public void Initialize(INavigationParameters parameters)
        {
            BankDuty = parameters.GetValue<DutyModel>(NavigationParameterKeys.BankDuty);
            _reason = parameters.GetValue<CancelDutyReason>(NavigationParameterKeys.SelectedCancelBookingReason);
            // Gives the weekday name, two-digit day and month name in the current culture, or null
            // when no duty was passed.
            Title = BankDuty?.StartDate.ToString("dddd, dd MMMM");
            SubTitle = _reason?.Name;
            // SetProperty on BankDuty only notifies BankDuty itself, so the four derived
            // properties are raised here or the view would keep showing their empty values.
            RaisePropertyChanged(nameof(StartTime));
            RaisePropertyChanged(nameof(EndTime));
            RaisePropertyChanged(nameof(HasLocation));
            RaisePropertyChanged(nameof(Address));
        }

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            CanNavigate = false;
            IsBusy = true;

            var customer = await _customerService.GetSelectedCustomerAsync();
            var result = await _bankDutiesService.CancelDutyAssignmentWithReasonAsync(customer, BankDuty, _reason);

            IsBusy = false;
            CanNavigate = true;

            if (result?.IsSuccess == true)
            {
                // A null result counts as a failure. On success the root receives RefreshRoster,
                // so the roster reloads.
                await PopupNavigationService.GoBackToRootAsync(new NavigationParameters { { NavigationParameterKeys.RefreshRoster, true } });
            }
            else
            {
                // When the service gave no error list, a single translated unknown-error message
                // is shown instead.
                await PopupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Messages, result?.Errors ?? new[] { LocalizationService.Translate("RestApiUnknownErrorMessage") } }
                });
            }
        }
    }
}
