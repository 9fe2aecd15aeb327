using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Connections.Popups
{
    /// <summary>
    /// The other connection lists, offered from the user's connections: requests received, requests
    /// sent, people suggested and people blocked. Opening one closes this popup.
    /// </summary>
    public class ApprovedConnectionsMenuOptionsPopupViewModel : BasePopupViewModel
    {
        private IAsyncCommand<string> _openCommand;

        public ApprovedConnectionsMenuOptionsPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        public string PendingConnectionsRoute => NavigationRoutes.PendingConnections;

        public string RequestedConnectionsRoute => NavigationRoutes.RequestedConnections;

        public string SuggestedConnectionsRoute => NavigationRoutes.SuggestedConnections;

        public string BlockedConnectionsRoute => NavigationRoutes.BlockedConnections;

        /// <summary>
        /// Opens the list whose route is the parameter.
        /// </summary>
        public IAsyncCommand<string> OpenCommand => _openCommand ??= new AsyncCommand<string>(
            route => PopupNavigationService.NavigateAsync(route), _ => CanNavigate).ObservesProperty(() => CanNavigate);
    }
}
