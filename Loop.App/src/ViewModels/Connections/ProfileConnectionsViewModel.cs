/*
 * Lists one profile's approved connections. OnNavigatedTo keeps the profile id and title from a
 * first navigation, then hands over to the base. GetItemsAsync fetches the next page of that
 * profile's connections, filtered by the current search term, and passes it to
 * ShowLoadedConnections.
 */
using System.Linq;
using System.Threading.Tasks;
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
    /// The connections of the profile it is given (ProfileId), loaded page by page; its title is
    /// the Title given, the profile's name.
    /// </summary>
    public class ProfileConnectionsViewModel : BaseConnectionsViewModel
    {
        private int _profileId;

        public ProfileConnectionsViewModel(INavigationService navigationService,
            ILocalizationService localizationService,
            IConnectivityService connectivityService,
            ICancellationTokenManager cancellationTokenManager,
            IConnectionsService connectionsService,
            IPopupNavigationService popupNavigationService,
            IUserProfileService userProfileService)
            : base(navigationService, localizationService, connectivityService, cancellationTokenManager, connectionsService, popupNavigationService, userProfileService)
        {
            ConnectionStatus = ConnectionStatus.Approved;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a new navigation reads the id and title, so coming back to this screen keeps
            // the profile already shown. With no Title given, the translated "Connections" is
            // used.
            if (parameters.GetNavigationMode() == NavigationMode.New)
            {
                parameters.TryGetValue(NavigationParameterKeys.ProfileId, out _profileId);
                Title = parameters.TryGetValue(NavigationParameterKeys.Title, out string title) ? title : LocalizationService.Translate("Connections");
            }

            base.OnNavigatedTo(parameters);
        }

        protected override async Task GetItemsAsync(bool refresh = false)
        {
            IsBusy = true;

            // Skip is the count already listed, so each call asks for the following page, while a
            // refresh starts again at 0. With 20 shown and a fetch size of 10, rows 21 to 30 are
            // requested.
            var skip = refresh ? 0 : Connections.Count;
            // The token is looked up under the name GetItemsAsync, separate from any token the
            // commands use.
            var connections = await ConnectionsService.GetProfileConnectionsAsync(_profileId, skip, NumberOfItemsToFetch, SearchTerm,
                GetCancellationToken(nameof(GetItemsAsync)));

            ShowLoadedConnections(connections, refresh);
            IsBusy = false;
        }
    }
}
