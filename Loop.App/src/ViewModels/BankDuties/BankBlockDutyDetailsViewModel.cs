/*
 * Shows the duties that make up one bank block, grouped by day, and runs the block-wide actions on
 * the duty it was opened with. On a new navigation it reads the BankDuty from the parameters and
 * loads the grouped duties for that block's dates and id. Booking does not book right away: it
 * records bank or substantive on the duty and opens a confirm popup. When navigation returns here
 * with DirectBookBlockDuty set, the block is booked. Express and remove interest call the service
 * directly. Every action uses the customer looked up once and kept in _customer, and each opens a
 * success or failed popup carrying the duty and block dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.RequestHandlers;
using Loop.Core.Roster.Models.BankDuties;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.BankDuties
{
    /// <summary>
    /// The duties of one bank block, by day, with what the user may do with the whole block: book
    /// it (after confirming) on the bank or substantive posting, express interest or remove it.
    /// </summary>
    public class BankBlockDutyDetailsViewModel : BaseViewModel
    {
        private readonly IPopupNavigationService _popupNavigationService;
        private readonly ICustomerService _customerService;
        private readonly IBankDutiesService _bankDutiesService;
        private readonly IHealthRosterSettingsService _healthRosterSettingsService;
        /// <summary>
        /// Looked up on the first load or action and then reused by LoadAsync and RunAsync; nothing
        /// in this class resets it.
        /// </summary>
        private Customer _customer;
        private BankDuty _bankDuty;
        private bool _isEmpty;
        private IAsyncCommand _bookBankCommand;
        private IAsyncCommand _bookSubstantiveCommand;
        private IAsyncCommand _expressInterestCommand;
        private IAsyncCommand _removeInterestCommand;

        public BankBlockDutyDetailsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IBankDutiesService bankDutiesService,
            IHealthRosterSettingsService healthRosterSettingsService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _popupNavigationService = popupNavigationService;
            _customerService = customerService;
            _bankDutiesService = bankDutiesService;
            _healthRosterSettingsService = healthRosterSettingsService;
        }

        public BankDuty BankDuty
        {
            get => _bankDuty;
            set
            {
                // BlockId and the four Can* flags are computed from BankDuty, so they get no
                // change notice of their own. These raises make bindings re-read them, and they
                // run even when SetProperty found the same duty.
                SetProperty(ref _bankDuty, value);
                RaisePropertyChanged(nameof(BlockId));
                RaisePropertyChanged(nameof(CanBookBlockBank));
                RaisePropertyChanged(nameof(CanBookBlockSubstantive));
                RaisePropertyChanged(nameof(CanExpressInterest));
                RaisePropertyChanged(nameof(CanRemoveInterest));
            }
        }

        /// <summary>
        /// The instance is never replaced; LoadAsync swaps its contents with ReplaceRange, so the
        /// binding to it stays valid.
        /// </summary>
        public ObservableRangeCollection<GroupedDutyModel> GroupedBankDuties { get; } = new ObservableRangeCollection<GroupedDutyModel>();

        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public string BlockId => BankDuty?.BlockReferenceNumber;

        /// <summary>
        /// Needs both the block flag and the bank flag; a null duty gives false through the "?. ==
        /// true" test.
        /// </summary>
        public bool CanBookBlockBank => BankDuty?.CanDirectBookBlockDuty == true && BankDuty.CanDirectBookBankDuty;

        public bool CanBookBlockSubstantive => BankDuty?.CanDirectBookBlockDuty == true && BankDuty.BookSubstantiveVisible;

        public bool CanExpressInterest => BankDuty?.CanExpressInterestInBankDuty == true && !BankDuty.HasExpressedInterestsForPerson;

        public bool CanRemoveInterest => BankDuty?.RemoveInterestVisible == true;

        /// <summary>
        /// Enabled only while navigation is allowed and nothing is running; ObservesProperty
        /// re-checks this when either property changes. The bank choice is passed as true and the
        /// substantive one below as false.
        /// </summary>
        public IAsyncCommand BookBankCommand => _bookBankCommand ??= new AsyncCommand(() => ConfirmBookAsync(true), () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public IAsyncCommand BookSubstantiveCommand => _bookSubstantiveCommand ??= new AsyncCommand(() => ConfirmBookAsync(false), () => CanNavigate && !IsBusy)
            .ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        /// <summary>
        /// Runs with no confirm step and passes the duty as it is when the command fires.
        /// </summary>
        public IAsyncCommand ExpressInterestCommand => _expressInterestCommand ??= new AsyncCommand(
            () => RunAsync(c => _bankDutiesService.ExpressInterestBlockAsync(c, BankDuty), NavigationRoutes.ExpressInterestSuccessPopUp, NavigationRoutes.ExpressInterestFailedPopUp),
            () => CanNavigate && !IsBusy).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        public IAsyncCommand RemoveInterestCommand => _removeInterestCommand ??= new AsyncCommand(
            () => RunAsync(c => _bankDutiesService.RemoveExpressInterestBlockAsync(c, BankDuty), NavigationRoutes.RemoveExpressInterestSuccessPopUp, NavigationRoutes.RemoveExpressInterestFailedPopUp),
            () => CanNavigate && !IsBusy).ObservesProperty(() => CanNavigate).ObservesProperty(() => IsBusy);

        /// <summary>
        /// A new navigation loads the block. Any other arrival, such as closing a popup, only acts
        /// when DirectBookBlockDuty is true, and then books the duty already held, with the bank or
        /// substantive choice ConfirmBookAsync stored on it.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                BankDuty = parameters.GetValue<BankDuty>(NavigationParameterKeys.BankDuty);
                await LoadAsync();
            }
            else if (parameters.GetValue<bool>(NavigationParameterKeys.DirectBookBlockDuty))
            {
                // The confirm popup went back with its answer.
                await RunAsync(c => _bankDutiesService.BookBlockAsync(c, BankDuty), NavigationRoutes.BookBlockSuccessPopup, NavigationRoutes.BookBlockFailedPopup);
            }
        }

        protected override async Task RefreshAsync()
        {
            // When there is no duty, LoadAsync returns at once, so the refresh indicator is
            // switched straight back off.
            IsRefreshing = true;
            await LoadAsync();
            IsRefreshing = false;
        }

        private async Task LoadAsync()
        {
            // With no duty, the list and IsEmpty keep their current values.
            if (BankDuty == null)
            {
                return;
            }

            IsBusy = true;
            _customer ??= await _customerService.GetSelectedCustomerAsync();
            var settings = await _healthRosterSettingsService.GetHealthRosterSettingsAsync(_customer);
            // The settings may be missing; their Data is then passed on as null.
            var result = await _bankDutiesService.GetBankDutiesPartOfBlockAsync(_customer, BankDuty.BlockStart, BankDuty.BlockEnd, BankDuty.BlockDutyId,
                settings?.Data, BankDuty.DisplayAsCloudStaffDuty);
            // A null result or null Data clears the list rather than keeping the old rows, so
            // IsEmpty becomes true.
            GroupedBankDuties.ReplaceRange(result?.Data ?? Enumerable.Empty<GroupedDutyModel>());
            IsEmpty = GroupedBankDuties.Count == 0;
            IsBusy = false;
        }

        private Task ConfirmBookAsync(bool onBank)
        {
            // The choice is stored on the shared BankDuty object, so it travels to the confirm
            // popup inside the parameters. BookBlockAsync in OnNavigatedTo later reads it from the
            // same object. For example, Book substantive leaves BookBankSelected false.
            BankDuty.BookBankSelected = onBank;
            return _popupNavigationService.NavigateAsync(NavigationRoutes.ConfirmBookBlockPopup, BlockParameters());
        }

        /// <summary>
        /// A null result, or one whose IsSuccess is not true, counts as a failure and opens the
        /// failed route.
        /// </summary>
        private async Task RunAsync(Func<Customer, Task<CommandResult<bool>>> action, string successRoute, string failedRoute)
        {
            IsBusy = true;
            _customer ??= await _customerService.GetSelectedCustomerAsync();
            var result = await action(_customer);
            IsBusy = false;

            var parameters = BlockParameters();
            if (result?.IsSuccess != true)
            {
                // Null errors become an empty list. BookBlockFailedPopupViewModel treats an empty
                // list like no messages and shows its generic error instead.
                parameters.Add(NavigationParameterKeys.Messages, result?.Errors?.ToList() ?? new List<string>());
            }

            await _popupNavigationService.NavigateAsync(result?.IsSuccess == true ? successRoute : failedRoute, parameters);
        }

        /// <summary>
        /// Dereferences BankDuty, so every caller needs a duty to be set. The success and failed
        /// popups read the duty and the two block dates from these keys.
        /// </summary>
        private NavigationParameters BlockParameters() => new NavigationParameters
        {
            { NavigationParameterKeys.BankDuty, BankDuty },
            { NavigationParameterKeys.StartDate, BankDuty.BlockStart },
            { NavigationParameterKeys.EndDate, BankDuty.BlockEnd }
        };
    }
}
