/*
 * Lists every organisation the user belongs to and lets any number be toggled on or off. Next
 * collects the Ids of the selected cells and opens the base class's NextPage with them as an int
 * array. When nothing is selected, Next shows a warning popup and stays on this screen. The
 * caption is shown only when loading produced at least one organisation.
 */
using System.Linq;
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
    /// Picks the organisations a new group or page is for; Next opens the screen the caller names
    /// with them, or warns when none is picked.
    /// </summary>
    public class SelectTrustViewModel : TrustsViewModel
    {
        private bool _isCaptionVisible;
        private IAsyncCommand<CustomerTrustCell> _selectTrustCommand;
        private IAsyncCommand _nextCommand;
        private readonly IPopupNavigationService _popupNavigationService;

        public SelectTrustViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            ICustomerService customerService,
            IPopupNavigationService popupNavigationService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, customerService)
        {
            _popupNavigationService = popupNavigationService;
            // The page reads the title once, when it gets this view model.
            Title = LocalizationService.Translate("Organisations");
        }

        public bool IsCaptionVisible
        {
            get => _isCaptionVisible;
            set => SetProperty(ref _isCaptionVisible, value);
        }

        public IAsyncCommand<CustomerTrustCell> SelectTrustCommand => _selectTrustCommand ??= new AsyncCommand<CustomerTrustCell>(
            trust =>
            {
                // Tapping toggles, so a second tap on the same organisation unselects it; nothing
                // else changes.
                trust.IsSelected = !trust.IsSelected;
                return Task.CompletedTask;
            });

        public IAsyncCommand NextCommand => _nextCommand ??= new AsyncCommand(
            NextAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        /// <summary>
        /// No filter: every organisation the customer service returns is listed.
        /// </summary>
        protected override bool IsOffered(Customer customer) => true;

        protected override async Task LoadTrustsAsync()
        {
            await base.LoadTrustsAsync();
            // Set after the base load, so an empty or null result from the service hides the
            // caption.
            IsCaptionVisible = Trusts.Any();
        }

        private async Task NextAsync()
        {
            // The Ids are copied into an array here, so later toggles don't change what the next
            // screen received.
            var selectedTrusts = Trusts.Where(x => x.IsSelected).Select(x => x.Id).ToArray();
            if (!selectedTrusts.Any())
            {
                await _popupNavigationService.NavigateAsync(NavigationRoutes.PageSelectTrustWarningPopup, new NavigationParameters
                {
                    { NavigationParameterKeys.Message, LocalizationService.Translate("SelectAtLeastOneTrust") }
                });
                // Without this return the next screen would open with an empty selection.
                return;
            }

            await NavigateAsync(NextPage, new NavigationParameters
            {
                { NavigationParameterKeys.SelectedTrusts, selectedTrusts }
            });
        }
    }
}
