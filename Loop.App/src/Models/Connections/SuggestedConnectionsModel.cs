/*
 * Sends connection requests to suggested profiles and removes each one from the suggestion list
 * once the user-profile service reports success. Initialize must run first, because it supplies
 * the list and the visual state whose busy and refresh flags every request sets.
 */
using Loop.App.Mvvm;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Social.UserProfiles;
using Loop.Framework.Core.Common;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Loop.App.Models.Connections
{
    public class SuggestedConnectionsModel : ISuggestedConnectionsModel
    {
        /* Fields */

        private IVisualState _visualState;

        private readonly IUserProfileService _userProfileService;


        /* Properties */

        public ObservableRangeCollection<ApiConnection> Connections { get; private set; }


        /* Initializers */

        public SuggestedConnectionsModel(IUserProfileService userProfileService)
        {
            _userProfileService = userProfileService;
        }

        public void Initialize(ObservableRangeCollection<ApiConnection> connections, IVisualState visualState)
        {
            Connections = connections;

            _visualState = visualState;
        }


        /* Methods */

        public async Task<CommandResult<ApiConnectionResponse>> SendConnectionRequestAsync(
            ApiConnection connection,
            CancellationToken? cancellationToken = null)
        {
            // The convenience overload passes on the suggested profile's ConnectedProfileID, not
            // the connection's own Id.
            return await SendConnectionRequestAsync(connection.ConnectedProfileID, cancellationToken);
        }

        public async Task<CommandResult<ApiConnectionResponse>> SendConnectionRequestAsync(
            int connectedProfileId,
            CancellationToken? cancellationToken = null)
        {
            // The busy flag covers only the server call and the local removal, and it is cleared
            // again whether the request succeeds or not.
            _visualState.IsBusy = true;

            var result = await _userProfileService.AddNewConnectionAsync(connectedProfileId, cancellationToken);

            if (result.IsSuccess)
            {
                _visualState.NeedsRefresh = true;

                // Suggestions are matched by ConnectedProfileID. If the profile is not in the
                // list, the request still counts as sent and NeedsRefresh is set, but the list
                // stays unchanged.
                if (Connections?.FirstOrDefault(b => b.ConnectedProfileID == connectedProfileId) is { } connection)
                {
                    Connections?.Remove(connection);
                }
            }

            // This is also reached on failure, and the failed result is returned to the caller
            // unchanged.
            _visualState.IsBusy = false;

            return result;
        }
    }
}
