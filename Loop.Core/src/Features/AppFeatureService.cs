using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Roster.Services;

namespace Loop.Core.Features
{
    /// <summary>
    /// Reads the organisation's feature switches and the user's place in it (user details read
    /// afresh, not from the cache, so a cloud staff opt in or out shows) from the roster service,
    /// and stores them on the stored organisation, which becomes the selected one.
    /// </summary>
    public class AppFeatureService : IAppFeatureService
    {
        private readonly ICustomerService _customerService;
        private readonly IUserRosterService _userRosterService;

        public AppFeatureService(ICustomerService customerService, IUserRosterService userRosterService)
        {
            _customerService = customerService;
            _userRosterService = userRosterService;
        }

        public async Task<bool> InitializeAsync(Customer customer = null, CancellationToken? cancellationToken = null)
        {
            customer ??= await _customerService.GetSelectedCustomerAsync().ConfigureAwait(false);
            if (customer == null)
            {
                return false;
            }

            var details = await _userRosterService.GetUserCustomerDetailsAsync(customer, cancellationToken).ConfigureAwait(false);
            if (!details.IsSuccess || details.Data == null)
            {
                return false;
            }

            customer.AppFeatures = details.Data.AppFeatures;
            customer.HealthRosterVersion = details.Data.HealthRosterVersion;
            customer.IsPremiumAdmin = details.Data.IsPremiumAdmin;
            customer.IsOrganisationPageAdmin = details.Data.IsOrganisationPageAdmin;

            var userDetails = await _userRosterService.GetUserDetailsAsync(true, customer, cancellationToken).ConfigureAwait(false);
            if (userDetails.IsSuccess && userDetails.Data != null)
            {
                customer.IsCloudStaffEligible = userDetails.Data.IsCloudStaffEligible == true;
                customer.IsOptedIn = userDetails.Data.IsPersonCloudStaffOptIn == true;
            }

            await _customerService.UpdateAndSelectCustomerAsync(customer).ConfigureAwait(false);
            return true;
        }
    }
}
