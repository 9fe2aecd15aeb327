using System.Linq;
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.OrganizationControls
{
    /// <summary>
    /// The admin panel of one organisation: its controllers (for a controller), its moderators, the
    /// people to block or unblock, and its groups and pages as a moderator sees them.
    /// </summary>
    public class AdminSettingsViewModel : BaseViewModel
    {
        private int _customerId;
        private bool _isController;
        private IAsyncCommand<string> _navigateToCommand;
        private readonly ICustomerService _customerService;

        public AdminSettingsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
        }

        /// <summary>
        /// Only a controller of the organisation manages its controllers.
        /// </summary>
        public bool IsController
        {
            get => _isController;
            set => SetProperty(ref _isController, value);
        }

        /// <summary>
        /// Opens the named admin screen for this organisation.
        /// </summary>
        public IAsyncCommand<string> NavigateToCommand => _navigateToCommand ??= new AsyncCommand<string>(
            async route => { await NavigateAsync(route, new NavigationParameters
            {
                { NavigationParameterKeys.Id, _customerId },
                { NavigationParameterKeys.TrustId, _customerId }
            }); },
            _ => CanNavigate).ObservesProperty(() => CanNavigate);

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            base.OnNavigatedTo(parameters);
            if (parameters.TryGetValue(NavigationParameterKeys.TrustId, out int trustId))
            {
                _customerId = trustId;
                var customers = await _customerService.GetUserCustomersAsync();
                var customer = customers?.FirstOrDefault(x => x.Id == _customerId);
                Title = customer?.Name;
                IsController = customer?.IsController ?? false;
            }
        }
    }
}
