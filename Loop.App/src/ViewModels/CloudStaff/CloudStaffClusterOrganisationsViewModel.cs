/*
 * Loads and shows the organisations of the selected customer's cloud staff cluster. On first
 * arrival it fetches the selected customer, asks the cloud staff service for that customer's
 * organisations and binds them to Organisations, with IsBusy raised for the length of the load.
 */
using System.Collections.Generic;
using System.Linq;
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Core.Roster.Models.CloudStaff;
using Loop.Core.Roster.Services;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.CloudStaff
{
    /// <summary>
    /// The organisations linked to the user's organisation through cloud staff.
    /// </summary>
    public class CloudStaffClusterOrganisationsViewModel : BaseViewModel
    {
        private readonly ICustomerService _customerService;
        private readonly ICloudStaffService _cloudStaffService;
        private List<Organisation> _organisations;

        public CloudStaffClusterOrganisationsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            ICloudStaffService cloudStaffService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _cloudStaffService = cloudStaffService;
        }

        public List<Organisation> Organisations
        {
            get => _organisations;
            set => SetProperty(ref _organisations, value);
        }

        /// <summary>
        /// This is async void because it overrides a void navigation hook, so the load keeps
        /// running after control has gone back to the caller.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only a fresh navigation loads; coming back to this page keeps the list already shown
            // and does not fetch it again.
            if (parameters.GetNavigationMode() != NavigationMode.New)
            {
                return;
            }

            IsBusy = true;
            var customer = await _customerService.GetSelectedCustomerAsync();
            // A null result or null Data gives an empty list, so the view binds to an empty list
            // and never to null.
            Organisations = (await _cloudStaffService.GetOrganisations(customer))?.Data?.ToList() ?? new List<Organisation>();
            IsBusy = false;
        }
    }
}
