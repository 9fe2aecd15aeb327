/*
 * Lists the duties affected by a leave request, grouped by day. The first new navigation reads the
 * start and end dates and loads, and a refresh loads again with the same dates. Each load fetches
 * the selected customer and asks the leave service for affected duties in the range, replacing the
 * list and IsEmpty. Busy and refreshing flags are cleared in finally blocks, so they reset even
 * when a load throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Leave;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Leave
{
    /// <summary>
    /// The duties a leave request would fall on (from StartDate to EndDate), by day.
    /// </summary>
    public class AffectedDutiesViewModel : BaseViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly IRequestLeaveService _requestLeaveService;
        private DateTime _startDate;
        private DateTime _endDate;
        private List<LeaveGroupedAffectedDuties> _groupedAffectedDuties = new List<LeaveGroupedAffectedDuties>();
        private bool _isEmpty;

        public AffectedDutiesViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IRequestLeaveService requestLeaveService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _requestLeaveService = requestLeaveService;
            CancellationTokenManager.AddCancellationToken(nameof(LoadAsync));
            // Both commands finish at once without doing anything, giving the shared roster item
            // views a command to bind to.
            RosterItemExpandedCommand = new AsyncCommand<IExpandableRosterItem>(_ => Task.CompletedTask);
            ForceUpdateSizeCommand = new AsyncCommand(() => Task.CompletedTask);
        }

        public IAsyncCommand<IExpandableRosterItem> RosterItemExpandedCommand { get; }

        public IAsyncCommand ForceUpdateSizeCommand { get; }

        public List<LeaveGroupedAffectedDuties> GroupedAffectedDuties
        {
            get => _groupedAffectedDuties;
            set => SetProperty(ref _groupedAffectedDuties, value);
        }

        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            // The dates are read only on a new navigation, and each later refresh reuses them.
            _startDate = parameters.GetValue<DateTime>(NavigationParameterKeys.StartDate);
            _endDate = parameters.GetValue<DateTime>(NavigationParameterKeys.EndDate);
            await LoadAsync();
        }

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
                var customer = await _customerService.GetSelectedCustomerAsync();
                // The start date is used as given, while the end is pushed to the last tick of its
                // day, so an end at 14:00 becomes 23:59:59.9999999 on that same day and its later
                // duties are included.
                var result = await _requestLeaveService.GetAffectedDutiesForPeriodAsync(customer, _startDate, _endDate.Date.AddDays(1).AddTicks(-1),
                    GetCancellationToken(nameof(LoadAsync)));
                // Null data gives an empty list, which then sets IsEmpty to true.
                GroupedAffectedDuties = result.Data?.ToList() ?? new List<LeaveGroupedAffectedDuties>();
                IsEmpty = !GroupedAffectedDuties.Any();
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
