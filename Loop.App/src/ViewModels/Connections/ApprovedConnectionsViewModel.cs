/*
 * Lists the user's approved connections, using the shared connection list logic, and adds a
 * command that opens the menu-options popup for the approved list. ConnectionsViewModel extends
 * this class, so it inherits the approved status and the options command.
 */
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Core.Social.Connections;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Dto.Enum;
using Loop.Core.Social.UserProfiles;
using Loop.Framework.Commands;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Connections
{
    /// <summary>
    /// The people the user is connected to, with the way to the other connection lists.
    /// </summary>
    public class ApprovedConnectionsViewModel : BaseConnectionsViewModel
    {
        /// <summary>
        /// Created lazily by ShowMoreOptionsCommand.
        /// </summary>
        private IAsyncCommand _showMoreOptionsCommand;

        public ApprovedConnectionsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IConnectionsService connectionsService,
            IPopupNavigationService popupNavigationService,
            IUserProfileService userProfileService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, connectionsService, popupNavigationService, userProfileService)
        {
            // The status is set in the constructor, before any loading, and subclasses keep it.
            ConnectionStatus = ConnectionStatus.Approved;
        }

        /// <summary>
        /// Opens the options popup over this page; it is enabled only while CanNavigate.
        /// </summary>
        public IAsyncCommand ShowMoreOptionsCommand => _showMoreOptionsCommand ??= new AsyncCommand(
            () => PopupNavigationService.NavigateAsync(NavigationRoutes.ApprovedConnectionsMenuOptionsPopup), () => CanNavigate)
            .ObservesProperty(() => CanNavigate);
    }
}
