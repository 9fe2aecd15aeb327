/*
 * Exposes profile, connection, blocking, visibility and gallery operations as thin wrappers over
 * the social API client. Each passes its API call as a lambda to the query handler, which returns
 * a QueryResult, or to the command handler, which returns a CommandResult. Only
 * GetUserProfileAsync reads through the cache, using the user's profile cache policy.
 * UpdateProfileAsync empties the entry under that same policy key, so a later local read does not
 * return the old profile.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Http;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;
using Loop.Core.Data.Cache;

namespace Loop.Core.Social.UserProfiles
{
    public class UserProfileService : IUserProfileService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IUserContext _userContext;
        private readonly IQueryHandler _queryHandler;
        private readonly ICommandHandler _commandHandler;
        private readonly ICachePolicyProvider _cachePolicyProvider;
        private readonly ICacheService _cacheService;

        /// <summary>
        /// All six collaborators are stored as given; none is checked for null here.
        /// </summary>
        public UserProfileService(
            ISocialApiClient socialApiClient,
            IUserContext userContext,
            IQueryHandler queryHandler,
            ICommandHandler commandHandler,
            ICachePolicyProvider cachePolicyProvider,
            ICacheService cacheService)
        {
            _socialApiClient = socialApiClient;
            _userContext = userContext;
            _queryHandler = queryHandler;
            _commandHandler = commandHandler;
            _cachePolicyProvider = cachePolicyProvider;
            _cacheService = cacheService;
        }

        public async Task<CommandResult<ApiConnectionResponse>> AddNewConnectionAsync(int profileId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler
                .HandleRemoteCommandAsync(() => _socialApiClient.AddNewConnection(profileId, cancellationToken))
                .ConfigureAwait(false);
        }

        public async Task<CommandResult> UpdateDescriptionAsync(string description, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.UpdateDescription(description, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Paging is passed through unchanged: with take 20, the second page is skip 20, take 20.
        /// startsWith also goes to the API as given.
        /// </summary>
        public async Task<QueryResult<List<ApiProfileSummary>>> GetBlockedConnectionsAsync(int skip = 0, int take = 20, string startsWith = "", CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetBlockedProfiles(skip, take, startsWith, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> UnblockConnectionAsync(int profileId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.UnblockUser(profileId, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult> BlockProfileAsync(int profileId, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.BlockProfile(profileId, cancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Always asks the server through HandleRemoteQueryAsync for the id held by the user
        /// context, bypassing the cache policy that GetUserProfileAsync uses for the same profile.
        /// </summary>
        public async Task<QueryResult<UserProfileDto>> GetCurrentUserProfileAsync(bool forceRefresh = false, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetUserProfile(_userContext.Id, cancellationToken))
                .ConfigureAwait(false);
        }

        /// <summary>
        /// This reads visibility but goes through the command handler, so the answer arrives as a
        /// CommandResult&lt;bool&gt;.
        /// </summary>
        public async Task<CommandResult<bool>> IsUserProfileVisibleAsync(CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.IsProfileVisible(cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult<bool>> UpdateUserProfileVisibilityAsync(bool isVisible, CancellationToken? cancellationToken = null)
        {
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.UpdateProfileVisibility(isVisible, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<CommandResult<UserProfileUpdateResultDto>> UpdateProfileAsync(UserProfileDto userProfileDto, CancellationToken? cancellationToken = null)
        {
            // The cached profile is emptied before the update is sent, so it is gone even when the
            // update then fails, and a later local GetUserProfileAsync for this user no longer
            // finds it.
            await _cacheService.EmptyAsync(_cachePolicyProvider.UserProfile(userProfileDto.UserId).Key);
            return await _commandHandler.HandleRemoteCommandAsync(() => _socialApiClient.UpdateProfile(userProfileDto, cancellationToken)).ConfigureAwait(false);
        }

        public async Task<QueryResult<UserProfileDto>> GetUserProfileAsync(int userId, bool forceRefresh = false, CancellationToken? cancellationToken = null)
        {
            // forceRefresh asks the server. Otherwise the profile cached under this user's policy
            // is used while it is fresh, and the server only when it is not.
            var dataSource = forceRefresh ? DataSource.Remote : DataSource.Local;
            // The policy from UserProfile(userId) supplies the cache entry, and its key is the one
            // UpdateProfileAsync empties.
            return await _queryHandler.HandleAsync(() => _socialApiClient.GetUserProfile(userId, cancellationToken),
                    _cachePolicyProvider.UserProfile(userId), dataSource)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Returns one page of gallery entries as strings for the given profile; skip and take go
        /// to the API as given and default to the first 20.
        /// </summary>
        public async Task<QueryResult<List<string>>> GetGalleryAsync(int profileId, int skip = 0, int take = 20, CancellationToken? cancellationToken = null)
        {
            return await _queryHandler.HandleRemoteQueryAsync(() => _socialApiClient.GetGallery(profileId, skip, take, cancellationToken)).ConfigureAwait(false);
        }
    }
}
