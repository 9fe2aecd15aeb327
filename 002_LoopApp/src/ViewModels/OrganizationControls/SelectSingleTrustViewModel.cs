using System.Linq;
using System.Threading.Tasks;
using Loop.App.Models.Users;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls
{
    /// <summary>
    /// For a moderator of several organisations: the one to moderate is picked, and the screen the
    /// caller names opens for it.
    /// </summary>
    public class SelectSingleTrustViewModel : BaseViewModel
    {
        private string _nextPage;
        private ObservableRangeCollection<CustomerTrustCell> _trusts = new ObservableRangeCollection<CustomerTrustCell>();
        private IAsyncCommand<CustomerTrustCell> _navigateToSelectedTrust;
        private readonly ICustomerService _customerService;

        public SelectSingleTrustViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            Title = LocalizationService.Translate("SelectTrust");
        }

        public ObservableRangeCollection<CustomerTrustCell> Trusts
        {
            get => _trusts;
            set => SetProperty(ref _trusts, value);
        }

        public IAsyncCommand<CustomerTrustCell> NavigateToSelectedTrust => _navigateToSelectedTrust ??= new AsyncCommand<CustomerTrustCell>(
            NavigateToSelectedTrustAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                _nextPage = parameters.GetValue<string>(NavigationParameterKeys.NextPageToNavigateTo);
                await LoadTrustsAsync();
            }
        }

        protected override async Task RefreshAsync()
        {
            IsRefreshing = true;
            await LoadTrustsAsync();
            IsRefreshing = false;
        }

        /// <summary>
        /// Only the organisations where the user moderates are offered.
        /// </summary>
        private async Task LoadTrustsAsync()
        {
            IsBusy = true;
            var customers = await _customerService.GetUserCustomersAsync();
            Trusts.ReplaceRange(customers?.Where(x => x.IsModerator).Select(x => new CustomerTrustCell(x)) ?? Enumerable.Empty<CustomerTrustCell>());
            IsBusy = false;
        }

        private async Task NavigateToSelectedTrustAsync(CustomerTrustCell trust)
        {
            foreach (var cell in Trusts)
            {
                cell.IsSelected = cell == trust;
            }

            await NavigateAsync(_nextPage, new NavigationParameters
            {
                { NavigationParameterKeys.TrustId, trust.Id },
                { NavigationParameterKeys.Id, trust.Id }
            });
        }
    }
}
