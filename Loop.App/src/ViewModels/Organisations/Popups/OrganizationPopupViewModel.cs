/*
 * Keeps the organisation it was opened with, shows its name, and on the disconnect command opens
 * the DisconnectTrustPopup route with that same organisation under the Customer key.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Customers;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Organisations.Popups
{
    /// <summary>
    /// The options of one connected organisation: disconnecting from it.
    /// </summary>
    public class OrganizationPopupViewModel : BasePopupViewModel
    {
        private Customer _organisation;
        private IAsyncCommand _disconnectHealthcareProviderCommand;

        public OrganizationPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string TrustName => _organisation?.Name;

        /// <summary>
        /// The disconnection page is a page, so this popup closes on the way to it.
        /// </summary>
        public IAsyncCommand DisconnectHealthcareProviderCommand => _disconnectHealthcareProviderCommand ??= new AsyncCommand(
            DisconnectAsync, () => CanNavigate).ObservesProperty(() => CanNavigate);

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // TrustName is raised by hand because it is computed from _organisation rather than
            // set through SetProperty.
            if (parameters.TryGetValue(NavigationParameterKeys.Customer, out Customer organisation))
            {
                _organisation = organisation;
                RaisePropertyChanged(nameof(TrustName));
            }
        }

        private async Task DisconnectAsync()
        {
            // CanNavigate stays off for the whole navigation. ObservesProperty therefore disables
            // the command, so a second tap cannot open the route twice. It turns back on once the
            // navigation task completes.
            CanNavigate = false;
            await PopupNavigationService.NavigateAsync(NavigationRoutes.DisconnectTrustPopup, new NavigationParameters
            {
                { NavigationParameterKeys.Customer, _organisation }
            });
            CanNavigate = true;
        }
    }
}
