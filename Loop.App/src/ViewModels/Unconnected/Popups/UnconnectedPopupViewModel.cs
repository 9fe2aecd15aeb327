using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Unconnected.Popups
{
    /// <summary>
    /// Tells an unconnected user that this part needs an organisation, and offers to connect.
    /// </summary>
    public class UnconnectedPopupViewModel : BasePopupViewModel
    {
        private IAsyncCommand _connectToOrganizationCommand;

        public UnconnectedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// A page route closes this popup on its way.
        /// </summary>
        public IAsyncCommand ConnectToOrganizationCommand => _connectToOrganizationCommand ??= new AsyncCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.ConnectOrganization), () => CanNavigate).ObservesProperty(() => CanNavigate);
    }
}
