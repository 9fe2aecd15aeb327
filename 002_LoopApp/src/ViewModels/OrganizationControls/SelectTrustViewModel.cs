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
    /// Picks the organisations a new group or page is for; Next opens the screen the caller names
    /// with them, or warns when none is picked.
    /// </summary>
    public class SelectTrustViewModel : BaseViewModel
    {
        private string _nextPage;
        private bool _isCaptionVisible;
        private ObservableRangeCollection<CustomerTrustCell> _trusts = new ObservableRangeCollection<CustomerTrustCell>();
        private IAsyncCommand<CustomerTrustCell> _selectTrustCommand;
        private IAsyncCommand _nextCommand;
        private readonly ICustomerService _customerService;
        private readonly IPopupNavigationService _popupNavigationService;

        public SelectTrustViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager)
        {
            _customerService = customerService;
            _popupNavigationService = popupNavigationService;
            // The page reads the title once, when it gets this view model.
            Title = LocalizationService.Translate("Organisations");
        }

        public ObservableRangeCollection<CustomerTrustCell> Trusts
        {
            get => _trusts;
            set => SetProperty(ref _trusts, value);
        }

        public bool IsCaptionVisible
        {
            get => _isCaptionVisible;
            set => SetProperty(ref _isCaptionVisible, value);
        }

        public IAsyncCommand<CustomerTrustCell> SelectTrustCommand => _selectTrustCommand ??= new AsyncCommand<CustomerTrustCell>(
            trust =>
            {
                trust.IsSelected = !trust.IsSelected;
                return Task.CompletedTask;
            });

        public IAsyncCommand NextCommand => _nextCommand ??= new AsyncCommand(
            NextAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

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

        private async Task LoadTrustsAsync()
        {
            IsBusy = true;
            var customers = await _customerService.GetUserCustomersAsync();
            Trusts.ReplaceRange(customers?.Select(x => new CustomerTrustCell(x)) ?? Enumerable.Empty<CustomerTrustCell>());
            IsCaptionVisible = Trusts.Any();
            IsBusy = false;
        }

        private async Task NextAsync()
        {
            var selectedTrusts = Trusts.Where(x => x.IsSelected).Select(x => x.Id).ToArray();
            if (!selectedTrusts.Any())
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PageSelectTrustWarningPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Message, LocalizationService.Translate("SelectAtLeastOneTrust") }
                });
                return;
            }

            await NavigateAsync(_nextPage, new NavigationParameters
            {
                { NavigationParameterKeys.SelectedTrusts, selectedTrusts }
            });
        }
    }
}
