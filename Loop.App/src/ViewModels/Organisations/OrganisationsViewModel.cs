/*
 * Shows the customers linked to the user as a list of organisations. The list is loaded from the
 * customer service on a new arrival, on pull-to-refresh, and on a return that carries
 * NeedsRefresh. Each item opens an options popup, and the add command goes to the page for
 * connecting an organisation.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Framework.Commands;
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Organisations
{
    /// <summary>
    /// Lists the organisations the user is connected to; one may be disconnected through its
    /// options, and another connected.
    /// </summary>
    public class OrganisationsViewModel : BaseViewModel
    {
        /// <summary>
        /// The same collection instance stays bound; each load replaces its contents rather than
        /// the instance.
        /// </summary>
        private ObservableRangeCollection<Customer> _organisations = new ObservableRangeCollection<Customer>();
        private IAsyncCommand _addCommand;
        private IAsyncCommand<Customer> _organisationAdditionalOptionsCommand;
        private readonly ICustomerService _customerService;
        private readonly IPopupNavigationService _popupNavigationService;

        public OrganisationsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _popupNavigationService = popupNavigationService;
        }

        public ObservableRangeCollection<Customer> Organisations
        {
            get => _organisations;
            set => SetProperty(ref _organisations, value);
        }

        public IAsyncCommand AddCommand => _addCommand ??= new AsyncCommand(
            async () => { await NavigateAsync(NavigationRoutes.ConnectOrganization); },
            () => CanNavigate).ObservesProperty(() => CanNavigate);

        public IAsyncCommand<Customer> OrganisationAdditionalOptionsCommand => _organisationAdditionalOptionsCommand ??= new AsyncCommand<Customer>(
            ShowOrganisationOptionsAsync, _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);

            // A new arrival loads the list; a return reloads it only when a disconnection was made.
            if (parameters.GetNavigationMode() == NavigationMode.New
                || (parameters.TryGetValue(NavigationParameterKeys.NeedsRefresh, out bool needsRefresh) && needsRefresh))
            {
                await LoadOrganisationsAsync();
            }
        }

        /// <summary>
        /// Pull-to-refresh passes true, so only the refresh indicator shows and the busy state
        /// stays off.
        /// </summary>
        protected override Task RefreshAsync() => LoadOrganisationsAsync(true);

        private async Task LoadOrganisationsAsync(bool refreshing = false)
        {
            // A first load sets IsBusy; a refresh sets IsRefreshing instead. Both are cleared at
            // the end.
            IsBusy = !refreshing;
            IsRefreshing = refreshing;
            var customers = await _customerService.GetUserCustomersAsync();
            // A null result from the service empties the list instead of failing.
            Organisations.ReplaceRange(customers ?? new Customer[0]);
            // The converters bound to the list read its count, so the property is raised again.
            RaisePropertyChanged(nameof(Organisations));
            IsRefreshing = false;
            IsBusy = false;
        }

        private async Task ShowOrganisationOptionsAsync(Customer organisation)
        {
            // CanNavigate stays false until the popup navigation call returns, so the commands
            // that observe it ignore further taps meanwhile.
            CanNavigate = false;
            await _popupNavigationService.NavigateAsync(NavigationRoutes.OrganizationPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Customer, organisation }
            });
            CanNavigate = true;
        }
    }
}
