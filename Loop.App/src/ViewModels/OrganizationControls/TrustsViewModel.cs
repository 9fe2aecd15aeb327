/*
 * Shared base for the organisation pickers. On a new navigation it records the NextPage parameter
 * and loads the user's customers. It keeps those that the subclass's IsOffered accepts and wraps
 * each in a CustomerTrustCell in Trusts. Subclasses decide the filter and what a selection does,
 * and can act after the list is filled because LoadTrustsAsync is virtual. Pull-to-refresh reloads
 * through the same path.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Users;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls
{
    /// <summary>
    /// The user's organisations offered for selection, on the way to the screen the caller names.
    /// </summary>
    public abstract class TrustsViewModel : BaseViewModel
    {
        private ObservableRangeCollection<CustomerTrustCell> _trusts = new ObservableRangeCollection<CustomerTrustCell>();
        private readonly ICustomerService _customerService;

        protected TrustsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
        }

        public ObservableRangeCollection<CustomerTrustCell> Trusts
        {
            get => _trusts;
            set => SetProperty(ref _trusts, value);
        }

        /// <summary>
        /// The screen that opens with the selection.
        /// </summary>
        protected string NextPage { get; private set; }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            // Only a fresh navigation reads NextPage and loads; coming back from the next screen
            // keeps the list and its selection as they were.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                NextPage = parameters.GetValue<string>(NavigationParameterKeys.NextPageToNavigateTo);
                await LoadTrustsAsync();
            }
        }

        protected override async Task RefreshAsync()
        {
            // IsRefreshing brackets the reload so the refresh indicator stops once the list has
            // been replaced.
            IsRefreshing = true;
            await LoadTrustsAsync();
            IsRefreshing = false;
        }

        /// <summary>
        /// Whether an organisation is offered.
        /// </summary>
        protected abstract bool IsOffered(Customer customer);

        protected virtual async Task LoadTrustsAsync()
        {
            IsBusy = true;
            var customers = await _customerService.GetUserCustomersAsync();
            // New cells replace the whole list, so selections made before a reload are lost; a
            // null customer list from the service leaves Trusts empty instead of throwing.
            Trusts.ReplaceRange(customers?.Where(IsOffered).Select(x => new CustomerTrustCell(x)) ?? Enumerable.Empty<CustomerTrustCell>());
            IsBusy = false;
        }
    }
}
