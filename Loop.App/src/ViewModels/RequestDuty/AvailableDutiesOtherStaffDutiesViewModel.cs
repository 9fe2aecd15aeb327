/*
 * Shows one day of an open roster: on a new navigation it reads the roster, customer, day and week
 * from the parameters, builds the tab titles from the customer's app features, then loads the
 * day's available duties and, only when a second tab was built, the other staff's duties.
 * LoadAsync serves both the first load and pull-to-refresh. Expanding an available duty fetches
 * its details, and the request command passes the customer, roster, duty and day on to the
 * confirmation screen.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Utilities;
using Loop.App.ViewModels.Roster;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Common.Tabs;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.RequestDuty
{
    /// <summary>
    /// A day of an open roster (RequestDutyRoster, DatePeriod): the duties that can be requested
    /// and, where the organisation shows them, the duties of other staff, a tab each. Opening an
    /// available duty loads its details; its request button leads to confirming the request.
    /// </summary>
    public class AvailableDutiesOtherStaffDutiesViewModel : BaseRosterViewModel
    {
        private RequestDutyRosterInformation _requestDutyRosterInformation;
        private DateTime _dayDate;
        private int _week;
        private int _selectedTab;
        private List<GroupedPeriodAvailableDuties> _availableDuties = new List<GroupedPeriodAvailableDuties>();
        private List<GroupedPeriodOtherStaffDuties> _otherStaffsDuties = new List<GroupedPeriodOtherStaffDuties>();
        private bool _isAvailableDutiesEmpty;
        private bool _isOtherStaffDutiesEmpty;

        public AvailableDutiesOtherStaffDutiesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IPopupNavigationService popupNavigationService,
            ICustomerService customerService,
            IPersonalRosterService personalRosterService,
            IRequestDutyService requestDutyService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, popupNavigationService,
                customerService, personalRosterService, requestDutyService)
        {
            // LoadAsync and ExpandAvailableDutyAsync look their tokens up by these same names, so
            // the names here and in GetCancellationToken must stay in step.
            CancellationTokenManager.AddCancellationTokens(nameof(LoadAsync), nameof(ExpandAvailableDutyAsync));
            // SelectedCustomer, RequestDutyRosterInformation and DayDate are read when the command
            // runs, not when it is built; the duty comes in as the command parameter.
            RequestDutyCommand = new AsyncCommand<AvailableDutyModel>(duty => NavigateAsync(NavigationRoutes.ConfirmRequestDuty, new NavigationParameters
            {
                { NavigationParameterKeys.SelectedCustomer, SelectedCustomer },
                { NavigationParameterKeys.RequestDutyRosterPeriodInformation, RequestDutyRosterInformation },
                { NavigationParameterKeys.DutyModel, duty },
                { NavigationParameterKeys.DatePeriod, DayDate }
            }), _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand<AvailableDutyModel> RequestDutyCommand { get; }

        /// <summary>
        /// The setter raises no change itself, so OnNavigatedTo raises it; the tab count also
        /// decides whether LoadAsync fetches other staff's duties.
        /// </summary>
        public ObservableCollection<string> Tabs { get; set; } = new ObservableCollection<string>();

        public RequestDutyRosterInformation RequestDutyRosterInformation
        {
            get => _requestDutyRosterInformation;
            set => SetProperty(ref _requestDutyRosterInformation, value);
        }

        public DateTime DayDate
        {
            get => _dayDate;
            set => SetProperty(ref _dayDate, value);
        }

        public int Week
        {
            get => _week;
            set => SetProperty(ref _week, value);
        }

        public int SelectedTab
        {
            get => _selectedTab;
            set
            {
                // The visibility flags are re-raised only when the index really changes.
                if (SetProperty(ref _selectedTab, value))
                {
                    RaisePropertyChanged(nameof(IsAvailableDutiesVisible));
                    RaisePropertyChanged(nameof(IsOtherStaffsDutiesVisible));
                }
            }
        }

        /// <summary>
        /// The tab index is compared with the RequestDutyTab value, so the order Tabs is built in
        /// must match that enum's values.
        /// </summary>
        public bool IsAvailableDutiesVisible => SelectedTab == (int)RequestDutyTab.AvailableDuties;

        public bool IsOtherStaffsDutiesVisible => SelectedTab == (int)RequestDutyTab.OtherStaffDuties;

        public List<GroupedPeriodAvailableDuties> AvailableDuties
        {
            get => _availableDuties;
            set => SetProperty(ref _availableDuties, value);
        }

        public List<GroupedPeriodOtherStaffDuties> OtherStaffsDuties
        {
            get => _otherStaffsDuties;
            set => SetProperty(ref _otherStaffsDuties, value);
        }

        public bool IsAvailableDutiesEmpty
        {
            get => _isAvailableDutiesEmpty;
            set => SetProperty(ref _isAvailableDutiesEmpty, value);
        }

        public bool IsOtherStaffDutiesEmpty
        {
            get => _isOtherStaffDutiesEmpty;
            set => SetProperty(ref _isOtherStaffDutiesEmpty, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Coming back from a pushed screen keeps the loaded lists; only a new navigation reads
            // parameters and loads.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            RequestDutyRosterInformation = parameters.GetValue<RequestDutyRosterInformation>(NavigationParameterKeys.RequestDutyRoster);
            SelectedCustomer = parameters.GetValue<Customer>(NavigationParameterKeys.SelectedCustomer);
            DayDate = parameters.GetValue<DateTime>(NavigationParameterKeys.DatePeriod);
            // With no week passed, Week is 0.
            Week = parameters.GetValue<RequestDutyWeekPeriod>(NavigationParameterKeys.SelectedWeek)?.WeekOfYear ?? 0;
            var customer = await GetCustomerAsync();
            // The list is filled before the tab bar is handed it, so the tabs are built once.
            var tabs = new ObservableCollection<string> { LocalizationService.Translate("AvailableDuties") };
            // Any null along this chain counts as disabled, leaving a single tab.
            if (customer?.AppFeatures?.CanViewOtherStaffDuties?.IsEnabled == true)
            {
                tabs.Add(LocalizationService.Translate("OtherStaffDuties"));
            }

            Tabs = tabs;
            RaisePropertyChanged(nameof(Tabs));
            await LoadAsync();
        }

        /// <summary>
        /// IsRefreshing is cleared in finally, so a failing load does not leave the refresh spinner
        /// on.
        /// </summary>
        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            try
            {
                await LoadAsync();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task LoadAsync()
        {
            IsBusy = true;
            try
            {
                var customer = await GetCustomerAsync();
                var token = GetCancellationToken(nameof(LoadAsync));
                // PostingId is null when no roster information was passed.
                var available = await RequestDutyService.GetAvailableDutiesAsync(customer, DayDate, RequestDutyRosterInformation?.PostingId, token);
                // A null Data becomes an empty list, so the Any check below never sees null.
                AvailableDuties = available.Data ?? new List<GroupedPeriodAvailableDuties>();
                // Empty means no group holds a duty: two groups with zero duties each still give
                // true.
                IsAvailableDutiesEmpty = !AvailableDuties.Any(x => x.Any());
                // With one tab, OtherStaffsDuties keeps its current list and
                // IsOtherStaffDutiesEmpty keeps its current value.
                if (Tabs.Count > 1)
                {
                    var others = await RequestDutyService.GetOtherStaffDutiesAsync(customer, DayDate, RequestDutyRosterInformation?.PostingId, token);
                    OtherStaffsDuties = others.Data ?? new List<GroupedPeriodOtherStaffDuties>();
                    IsOtherStaffDutiesEmpty = !OtherStaffsDuties.Any(x => x.Any());
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        protected override Task LoadDetailsAsync(IExpandableRosterItem item)
        {
            // Only available duties are handled here; any other expandable item goes to the base
            // class.
            return item is AvailableDutyModel duty ? ExpandAvailableDutyAsync(duty) : base.LoadDetailsAsync(item);
        }

        private async Task ExpandAvailableDutyAsync(AvailableDutyModel duty)
        {
            // Nothing is fetched for a null duty, one whose details are marked loaded, or one that
            // is collapsed.
            if (duty == null || duty.DetailsLoaded || !duty.IsExpanded)
            {
                return;
            }

            var customer = await GetCustomerAsync();
            var result = await RequestDutyService.GetAvailableDutyDetailsAsync(customer, duty, GetCancellationToken(nameof(ExpandAvailableDutyAsync)));
            // The duty is compared by reference with the last duty of the last group; the scroll
            // happens only after a successful fetch for that final item, and only if scroll
            // actions are set.
            if (result.IsSuccess && duty == AvailableDuties.LastOrDefault()?.LastOrDefault())
            {
                RequestDutyScrollActions?.ScrollToBottom();
            }
        }
    }
}
