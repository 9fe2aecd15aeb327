/*
 * Shared base for roster screens that show duty cards, holding the services they need and the
 * commands the cards bind to. Each command is created on first read and then reused. Card actions
 * open popups or screens with the tapped item as a parameter. Removing a request and loading
 * details call the services with the customer from GetCustomerAsync, which fetches the selected
 * customer and then keeps it. After a request is removed successfully, RefreshAsync runs to reload
 * the screen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.App.ViewModels.RequestDuty.Abstractions;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Users;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Roster
{
    /// <summary>
    /// What every roster screen offers its duty cards: opening a card loads the item's details,
    /// a staff member opens their duty, the location opens its directions, a duty request can be
    /// taken back and a timesheet added.
    /// </summary>
    public abstract class BaseRosterViewModel : BaseViewModel
    {
        /// <summary>
        /// Once set, GetCustomerAsync returns this without asking the service again. A change of
        /// selected customer elsewhere is therefore not seen until this property is set again.
        /// </summary>
        private Customer _selectedCustomer;
        private IAsyncCommand<IExpandableRosterItem> _rosterItemExpandedCommand;
        private IAsyncCommand _forceUpdateSizeCommand;
        private IAsyncCommand<IAssignedStaff> _staffMemberDutySelectedCommand;
        private IAsyncCommand<IRosterItem> _gettingThereCommand;
        private IAsyncCommand<IRosterItem> _removeDutyRequestCommand;
        private IAsyncCommand<IRosterItem> _addTimesheetCommand;
        private IAsyncCommand<IRosterItem> _cancelBookingCommand;
        private IAsyncCommand<IRosterItem> _recordedAvailabilitySelectedCommand;

        protected BaseRosterViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IPersonalRosterService personalRosterService,
            IRequestDutyService requestDutyService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            PopupNavigationService = popupNavigationService;
            CustomerService = customerService;
            PersonalRosterService = personalRosterService;
            RequestDutyService = requestDutyService;
            // One token per service caller; the names must match those passed to
            // GetCancellationToken.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadDetailsAsync), nameof(RemoveDutyRequestAsync));
        }

        protected IPopupNavigationService PopupNavigationService { get; }

        protected ICustomerService CustomerService { get; }

        protected IPersonalRosterService PersonalRosterService { get; }

        protected IRequestDutyService RequestDutyService { get; }

        /// <summary>
        /// The page that scrolls the request duty lists, when it is one.
        /// </summary>
        public IRequestDutyScrollActions RequestDutyScrollActions { get; set; }

        public Customer SelectedCustomer
        {
            get => _selectedCustomer;
            set => SetProperty(ref _selectedCustomer, value);
        }

        /// <summary>
        /// LoadDetailsAsync decides whether the expanded item needs anything fetched.
        /// </summary>
        public IAsyncCommand<IExpandableRosterItem> RosterItemExpandedCommand => _rosterItemExpandedCommand ??= new AsyncCommand<IExpandableRosterItem>(LoadDetailsAsync);

        /// <summary>
        /// The cards measure themselves again when their content changes.
        /// </summary>
        public IAsyncCommand ForceUpdateSizeCommand => _forceUpdateSizeCommand ??= new AsyncCommand(() => Task.CompletedTask);

        /// <summary>
        /// The tapped staff member is passed to the duty details popup as SelectedDuty.
        /// </summary>
        public IAsyncCommand<IAssignedStaff> StaffMemberDutySelectedCommand => _staffMemberDutySelectedCommand ??= new AsyncCommand<IAssignedStaff>(
            staff => PopupNavigationService.NavigateAsync(NavigationRoutes.DutyDetailsPopup, new NavigationParameters { { NavigationParameterKeys.SelectedDuty, staff } }));

        public IAsyncCommand<IRosterItem> GettingThereCommand => _gettingThereCommand ??= new AsyncCommand<IRosterItem>(
            item => PopupNavigationService.NavigateAsync(NavigationRoutes.GettingTherePopup, new NavigationParameters { { NavigationParameterKeys.DutyModel, item } }));

        /// <summary>
        /// Takes a duty request back; the screen then reloads, or says it could not.
        /// </summary>
        public IAsyncCommand<IRosterItem> RemoveDutyRequestCommand => _removeDutyRequestCommand ??= new AsyncCommand<IRosterItem>(RemoveDutyRequestAsync);

        public IAsyncCommand<IRosterItem> AddTimesheetCommand => _addTimesheetCommand ??= new AsyncCommand<IRosterItem>(
            item => PopupNavigationService.NavigateAsync(NavigationRoutes.AddTimesheetDutyPopup, new NavigationParameters { { NavigationParameterKeys.DutyModel, item } }));

        public IAsyncCommand<IRosterItem> CancelBookingCommand => _cancelBookingCommand ??= new AsyncCommand<IRosterItem>(
            item => PopupNavigationService.NavigateAsync(NavigationRoutes.CancelDutyPopUp, new NavigationParameters { { NavigationParameterKeys.BankDuty, item } }));

        /// <summary>
        /// A recorded availability or unavailability opens on the record availability screen, which
        /// changes or deletes it.
        /// </summary>
        public IAsyncCommand<IRosterItem> RecordedAvailabilitySelectedCommand => _recordedAvailabilitySelectedCommand ??= new AsyncCommand<IRosterItem>(
            item => NavigateAsync(NavigationRoutes.RecordAvailability, new NavigationParameters { { NavigationParameterKeys.RecordedAvailability, item } }));

        /// <summary>
        /// The initials of the week's days, in the calendar's own order.
        /// </summary>
        protected List<DayOfWeekInitial> GetDaysOfWeekInitials(CalendarWeek week)
        {
            // Example: a week running Monday to Sunday gives seven entries with the translation
            // keys MondayInitials to SundayInitials, with the last two marked as weekend. FullName
            // is the untranslated DayOfWeek name. A null week or day list gives an empty list.
            return week?.Days?.Select(day => new DayOfWeekInitial
            {
                FullName = day.Date.DayOfWeek.ToString(),
                Initial = LocalizationService.Translate($"{day.Date.DayOfWeek}Initials"),
                IsWeekendDay = day.Date.DayOfWeek == DayOfWeek.Saturday || day.Date.DayOfWeek == DayOfWeek.Sunday
            }).ToList() ?? new List<DayOfWeekInitial>();
        }

        protected async Task<Customer> GetCustomerAsync()
        {
            // ??= assigns only when the value is null, so the service is asked until it returns a
            // customer, and then never again.
            return SelectedCustomer ??= await CustomerService.GetSelectedCustomerAsync();
        }

        private async Task RemoveDutyRequestAsync(IRosterItem item)
        {
            // The refresh sits after the finally block. It runs only when removal succeeded, and
            // by then IsBusy has already been cleared.
            IsBusy = true;
            try
            {
                var customer = await GetCustomerAsync();
                var token = GetCancellationToken(nameof(RemoveDutyRequestAsync));
                // Pending items go to RemoveDutyRequestAsync; every other item type goes to
                // RemoveDutyAssignmentRequestAsync.
                var result = item.RosterItemType == RosterItemType.Pending
                    ? await RequestDutyService.RemoveDutyRequestAsync(customer, item.Id, token)
                    : await RequestDutyService.RemoveDutyAssignmentRequestAsync(customer, item.Id, token);
                if (!result.IsSuccess)
                {
                    // On failure the popup is shown and the early return skips the refresh;
                    // finally still clears IsBusy.
                    await PopupNavigationService.NavigateAsync(NavigationRoutes.RemoveRequestDutyFailedPopup);
                    return;
                }
            }
            finally
            {
                IsBusy = false;
            }

            await RefreshAsync();
        }

        protected virtual async Task LoadDetailsAsync(IExpandableRosterItem item)
        {
            // Returns at once for anything that is not an IRosterItem, for an item whose details
            // are already loaded, and for a collapsed item. Details are therefore fetched only for
            // an open card that lacks them.
            if (!(item is IRosterItem rosterItem) || rosterItem.DetailsLoaded || !rosterItem.IsExpanded)
            {
                return;
            }

            IsBusy = true;
            try
            {
                var customer = await GetCustomerAsync();
                // The service receives the item itself. This method only checks for success; it
                // neither sets DetailsLoaded nor copies data from the result.
                var result = await PersonalRosterService.GetRosterItemDetailsAsync(customer, rosterItem, GetCancellationToken(nameof(LoadDetailsAsync)));
                if (!result.IsSuccess)
                {
                    // On failure the card is closed again rather than left open and empty, and an
                    // error popup follows.
                    rosterItem.IsExpanded = false;
                    await PopupNavigationService.NavigateAsync(NavigationRoutes.ErrorPopup, new NavigationParameters
                    {
                        { NavigationParameterKeys.Message, LocalizationService.Translate("CannotDownloadData") }
                    });
                }
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
