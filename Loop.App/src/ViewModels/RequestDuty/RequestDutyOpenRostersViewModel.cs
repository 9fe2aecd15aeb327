/*
 * Lists the rosters open for duty requests, in groups, for the selected customer. LoadAsync
 * fetches the customer and then the grouped rosters, both on first arrival and on refresh. Tapping
 * a roster opens the duty overview with that roster and the same customer. IsEmpty is true when no
 * group holds any roster.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.RequestDuty;
using Loop.Core.Roster.Services;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.RequestDuty
{
    /// <summary>
    /// The rosters open to requests, by posting; picking one opens its duties by day.
    /// </summary>
    public class RequestDutyOpenRostersViewModel : BaseViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly IRequestDutyService _requestDutyService;
        /// <summary>
        /// Set by each load and passed on to the duty overview, so that screen uses the customer
        /// this list was loaded for.
        /// </summary>
        private Customer _customer;
        private List<GroupedRequestDutyOpenRoster> _groupedOpenRosters = new List<GroupedRequestDutyOpenRoster>();
        private bool _isEmpty;

        public RequestDutyOpenRostersViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IRequestDutyService requestDutyService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _requestDutyService = requestDutyService;
            CancellationTokenManager.AddCancellationToken(nameof(LoadAsync));
            SelectOpenRosterCommand = new AsyncCommand<RequestDutyRosterInformation>(roster => NavigateAsync(NavigationRoutes.DutyOverview, new NavigationParameters
            {
                { NavigationParameterKeys.RequestDutyRoster, roster },
                { NavigationParameterKeys.SelectedCustomer, _customer }
            }), _ => CanNavigate).ObservesProperty(() => CanNavigate);
        }

        public IAsyncCommand<RequestDutyRosterInformation> SelectOpenRosterCommand { get; }

        public List<GroupedRequestDutyOpenRoster> GroupedOpenRosters
        {
            get => _groupedOpenRosters;
            set => SetProperty(ref _groupedOpenRosters, value);
        }

        public bool IsEmpty
        {
            get => _isEmpty;
            set => SetProperty(ref _isEmpty, value);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only a fresh navigation loads. Coming back to this screen keeps the list as it was.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                await LoadAsync();
            }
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
                // The customer is read again on every load, so a refresh picks up a change of
                // selected customer.
                _customer = await _customerService.GetSelectedCustomerAsync();
                var result = await _requestDutyService.GetOpenRostersAsync(_customer, GetCancellationToken(nameof(LoadAsync)));
                GroupedOpenRosters = result.Data?.ToList() ?? new List<GroupedRequestDutyOpenRoster>();
                // Example: two empty groups give IsEmpty true, and so do no groups or a result
                // without data. One group holding one roster gives false.
                IsEmpty = !GroupedOpenRosters.Any(x => x.Any());
            }
            finally
            {
                // Cleared in finally, so the busy state ends even when a service call throws.
                IsBusy = false;
            }
        }
    }
}
