/*
 * Keeps the full list from the customer service in _organizations and shows a filtered copy in
 * Organizations. The last search term is remembered, so a reload or refresh applies the same
 * filter again. The list loads on the first navigation to the page and on refresh, each with its
 * own busy flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.AccountAssociation
{
    /// <summary>
    /// The organisations the user is not connected to yet, searchable by name; choosing one opens
    /// the sign-in to that organisation's account.
    /// </summary>
    public class ConnectOrganizationViewModel : BaseViewModel
    {
        public ConnectOrganizationViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;

            CancellationTokenManager.AddCancellationToken(nameof(LoadOrganizationsAsync));
        }

        public ObservableRangeCollection<Customer> Organizations { get; } = new ObservableRangeCollection<Customer>();

        public IAsyncCommand<string> SearchItemsCommand => _searchItemsCommand ??= new AsyncCommand<string>(SearchItemsAsync);

        public IAsyncCommand<Customer> SelectOrganizationCommand => _selectOrganizationCommand ??= new AsyncCommand<Customer>(
            SelectOrganizationAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // Only a new navigation loads the list. Coming back to the page keeps the current list
            // and filter.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                IsBusy = true;
                await LoadOrganizationsAsync();
                IsBusy = false;
            }
        }

        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await LoadOrganizationsAsync();
            IsRefreshing = false;
        }

        private async Task LoadOrganizationsAsync()
        {
            // A null answer becomes an empty list, so the filter never works on null.
            _organizations = (await _customerService.GetUnConnectedCustomersAsync(GetCancellationToken(nameof(LoadOrganizationsAsync))))?.ToList()
                ?? new List<Customer>();
            await SearchItemsAsync(_searchTerm);
        }

        private Task SearchItemsAsync(string searchTerm)
        {
            _searchTerm = searchTerm;
            // The term is trimmed and matched anywhere in the name, ignoring case. For example,
            // 'nor' matches 'North Trust'. An organisation without a name never matches, and a
            // blank term shows them all.
            Organizations.ReplaceRange(string.IsNullOrWhiteSpace(searchTerm)
                ? _organizations
                : _organizations.Where(x => x.Name?.IndexOf(searchTerm.Trim(), StringComparison.OrdinalIgnoreCase) >= 0));
            // Finishes synchronously; it returns a Task only to fit AsyncCommand<string>.
            return Task.CompletedTask;
        }

        private Task SelectOrganizationAsync(Customer organization)
        {
            // The chosen organisation goes under the Customer key, which
            // AssociateAccountsViewModel reads.
            return NavigateAsync(NavigationRoutes.AssociateAccounts, new NavigationParameters
            {
                { NavigationParameterKeys.Customer, organization }
            });
        }

        #region Fields

        /// <summary>
        /// Starts empty, so a search before the first load shows an empty list instead of working
        /// on null.
        /// </summary>
        private List<Customer> _organizations = new List<Customer>();
        private string _searchTerm;
        private IAsyncCommand<string> _searchItemsCommand;
        private IAsyncCommand<Customer> _selectOrganizationCommand;
        private readonly ICustomerService _customerService;

        #endregion
    }
}
