/*
 * Handles one open duty inside a popup. Each action sends its request to the cloud staff service
 * or the bank duties service, depending on DisplayAsCloudStaffDuty. RunAsync reduces either reply
 * to a success flag and a list of error strings, then picks the success or failed route.
 * CloseAndOpenAsync closes this popup with NeedsRefresh, so the page below reloads, and opens the
 * result popup with the duty and any messages. A filled duty skips the request and goes straight
 * to its own popup.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties.Popups
{
    /// <summary>
    /// Overview of an open duty with what the user may do with it: book it on the bank or the
    /// substantive posting, express interest or remove it. Each action closes the overview (the page
    /// below refreshes) and opens the popup that tells how it went.
    /// </summary>
    public class BookDutyOverviewPopUpViewModel : BasePopupViewModel, IInitialize
    {
        private readonly IBankDutiesService _bankDutiesService;
        private readonly ICloudStaffService _cloudStaffService;
        private readonly ICustomerService _customerService;
        private BankDuty _bankDuty;
        private IAsyncCommand _bookBankCommand;
        private IAsyncCommand _bookSubstantiveCommand;
        private IAsyncCommand _expressInterestCommand;
        private IAsyncCommand _removeInterestCommand;

        public BookDutyOverviewPopUpViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService,
            IBankDutiesService bankDutiesService, ICloudStaffService cloudStaffService, ICustomerService customerService)
            : base(popupNavigationService, localizationService)
        {
            _bankDutiesService = bankDutiesService;
            _cloudStaffService = cloudStaffService;
            _customerService = customerService;
        }

        public BankDuty BankDuty
        {
            get => _bankDuty;
            set => SetProperty(ref _bankDuty, value);
        }

        /// <summary>
        /// Computed from BankDuty, whose setter raises no notice for it, so Initialize raises it
        /// after the duty is set.
        /// </summary>
        public bool CanExpressInterest => BankDuty?.CanExpressInterestInBankDuty == true && !BankDuty.HasExpressedInterestsForPerson;

        public IAsyncCommand BookBankCommand => _bookBankCommand ??= new AsyncCommand(() => BookAsync(true), () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public IAsyncCommand BookSubstantiveCommand => _bookSubstantiveCommand ??= new AsyncCommand(() => BookAsync(false), () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public IAsyncCommand ExpressInterestCommand => _expressInterestCommand ??= new AsyncCommand(ExpressInterestAsync, () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public IAsyncCommand RemoveInterestCommand => _removeInterestCommand ??= new AsyncCommand(RemoveInterestAsync, () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public void Initialize(INavigationParameters parameters)
        {
            BankDuty = parameters.GetValue<BankDuty>(NavigationParameterKeys.BankDuty);
            RaisePropertyChanged(nameof(CanExpressInterest));
        }

        private async Task BookAsync(bool onBank)
        {
            // A filled duty can only be booked through the booking office.
            if (BankDuty.IsFilled)
            {
                // A filled duty sends no request and leaves BookBankSelected unchanged, and no
                // messages are passed on.
                await CloseAndOpenAsync(NavigationRoutes.BookFilledBankDutyPopUp, null);
                return;
            }

            // Set before the request so the service receives the bank or substantive choice on the
            // duty itself.
            BankDuty.BookBankSelected = onBank;
            await RunAsync(async customer =>
            {
                if (BankDuty.DisplayAsCloudStaffDuty)
                {
                    var response = await _cloudStaffService.SubmitBookRequestAsync(customer, BankDuty);
                    // Cloud errors are objects, so their Message is taken. A null entry becomes a
                    // null string, which RunAsync later drops.
                    return (response?.Ok == true, response?.Errors?.Select(x => x?.Message));
                }

                var result = await _bankDutiesService.SubmitBookRequestAsync(customer, BankDuty);
                return (result?.IsSuccess == true, result?.Errors);
            }, NavigationRoutes.BookBankDutySuccessPopUp, NavigationRoutes.BookDutyFailedPopUp);
        }

        private Task ExpressInterestAsync() => RunAsync(async customer =>
        {
            if (BankDuty.DisplayAsCloudStaffDuty)
            {
                // The cloud call sends only the duty id and the posting id, not the whole duty;
                // the reply uses lowercase ok and messages.
                var response = await _cloudStaffService.ExpressInterestCloudDutyAsync(customer, BankDuty.DutyId, BankDuty.MostSuitableCollaborativeBankPostingId);
                return (response?.ok == true, response?.messages);
            }

            var result = await _bankDutiesService.SubmitExpressInterestRequestAsync(customer, BankDuty);
            return (result?.IsSuccess == true, result?.Errors);
        }, NavigationRoutes.ExpressInterestSuccessPopUp, NavigationRoutes.ExpressInterestFailedPopUp);

        private Task RemoveInterestAsync() => RunAsync(async customer =>
        {
            if (BankDuty.DisplayAsCloudStaffDuty)
            {
                var response = await _cloudStaffService.RemoveExpressInterestCloudDutyAsync(customer, BankDuty.DutyId, BankDuty.MostSuitableCollaborativeBankPostingId);
                return (response?.ok == true, response?.messages);
            }

            var result = await _bankDutiesService.RemoveExpressInterestRequestAsync(customer, BankDuty);
            return (result?.IsSuccess == true, result?.Errors);
        }, NavigationRoutes.RemoveExpressInterestSuccessPopUp, NavigationRoutes.RemoveExpressInterestFailedPopUp);

        /// <summary>
        /// Runs the action for the selected customer and opens the success or the failed popup with
        /// the duty and the errors.
        /// </summary>
        private async Task RunAsync(System.Func<Customer, Task<(bool IsSuccess, IEnumerable<string> Errors)>> action, string successRoute, string failedRoute)
        {
            IsBusy = true;
            // The customer is fetched again on every action; nothing is kept between actions.
            var customer = await _customerService.GetSelectedCustomerAsync();
            var (isSuccess, errors) = await action(customer);
            IsBusy = false;

            // On success no messages are passed. On failure, blank entries are removed, so ["",
            // "Clash", " "] becomes ["Clash"]. Null errors pass null, so no Messages key is added,
            // and the failed popup shows its default text.
            await CloseAndOpenAsync(isSuccess ? successRoute : failedRoute, isSuccess ? null : errors?.Where(x => !string.IsNullOrWhiteSpace(x)).ToList());
        }

        private async Task CloseAndOpenAsync(string route, IEnumerable<string> messages)
        {
            // Turning CanNavigate off disables all four commands while the popups switch; it is
            // turned back on once the result popup has been opened.
            CanNavigate = false;
            await PopupNavigationService.GoBackAsync(new NavigationParameters { { NavigationParameterKeys.NeedsRefresh, true } });
            // The duty is still held after the close, so the result popup gets it, for example to
            // show its shift and unit.
            var parameters = new NavigationParameters { { NavigationParameterKeys.BankDuty, BankDuty } };
            if (messages != null)
            {
                parameters.Add(NavigationParameterKeys.Messages, messages);
            }

            await PopupNavigationService.NavigateAsync(route, parameters);
            CanNavigate = true;
        }
    }
}
