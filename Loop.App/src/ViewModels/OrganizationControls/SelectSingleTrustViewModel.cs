/*
 * Offers only the organisations where the user moderates and, on a tap, marks the tapped cell as
 * the only selected one before opening the base class's NextPage. The chosen cell's Id goes out
 * under two keys, TrustId and Id, so the next screen can read it under either. The base class
 * fills NextPage and Trusts on a fresh navigation.
 */
using System.Threading.Tasks;
using Loop.App.Models.Users;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls
{
    /// <summary>
    /// For a moderator of several organisations: the one to moderate is picked, and the screen the
    /// caller names opens for it.
    /// </summary>
    public class SelectSingleTrustViewModel : TrustsViewModel
    {
        private IAsyncCommand<CustomerTrustCell> _navigateToSelectedTrust;

        public SelectSingleTrustViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, customerService)
        {
            Title = LocalizationService.Translate("SelectTrust");
        }

        /// <summary>
        /// Built once on first read; it runs only while CanNavigate holds and is re-checked
        /// whenever CanNavigate changes.
        /// </summary>
        public IAsyncCommand<CustomerTrustCell> NavigateToSelectedTrust => _navigateToSelectedTrust ??= new AsyncCommand<CustomerTrustCell>(
            NavigateToSelectedTrustAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// Only the organisations where the user moderates are offered.
        /// </summary>
        protected override bool IsOffered(Customer customer) => customer.IsModerator;

        private async Task NavigateToSelectedTrustAsync(CustomerTrustCell trust)
        {
            foreach (var cell in Trusts)
            {
                // Every cell but the tapped one is cleared, so the list shows a single selection.
                cell.IsSelected = cell == trust;
            }

            await NavigateAsync(NextPage, new NavigationParameters
            {
                { NavigationParameterKeys.TrustId, trust.Id },
                { NavigationParameterKeys.Id, trust.Id }
            });
        }
    }
}
