/*
 * Declares profile operations: connecting, blocking and unblocking by profile id, updating the
 * description, visibility or whole profile, and fetching profiles and gallery entries. Writes
 * return CommandResult, some with a payload, and reads return QueryResult.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;
using Loop.Core.Users;

namespace Loop.Core.Social.UserProfiles
{
    public interface IUserProfileService
    {
        /// <summary>
        /// Adding a connection returns an ApiConnectionResponse payload.
        /// </summary>
        Task<CommandResult<ApiConnectionResponse>> AddNewConnectionAsync(int profileId,
                                                                        CancellationToken? cancellationToken = null);
        Task<CommandResult> UpdateDescriptionAsync(string description,
                                                  CancellationToken? cancellationToken = null);
        /// <summary>
        /// Blocked connections are paged with skip 0 and take 20 by default.
        /// </summary>
        Task<QueryResult<List<ApiProfileSummary>>> GetBlockedConnectionsAsync(int skip = 0,
                                                                              int take = 20,
                                                                              string startsWith = "",
                                                                              CancellationToken? cancellationToken = null);
        Task<CommandResult> UnblockConnectionAsync(int profileId, CancellationToken? cancellationToken = null);
        Task<CommandResult> BlockProfileAsync(int profileId, CancellationToken? cancellationToken = null);
        /// <summary>
        /// forceRefresh is optional and false unless set.
        /// </summary>
        Task<QueryResult<UserProfileDto>> GetCurrentUserProfileAsync(bool forceRefresh = false,
                                                                     CancellationToken? cancellationToken = null);
        /// <summary>
        /// Visibility is read as a CommandResult&lt;bool&gt; rather than a QueryResult, even though
        /// this call only reads.
        /// </summary>
        Task<CommandResult<bool>> IsUserProfileVisibleAsync(CancellationToken? cancellationToken = null);

        Task<CommandResult<bool>> UpdateUserProfileVisibilityAsync(bool isVisible,
            CancellationToken? cancellationToken = null);

        /// <summary>
        /// The outcome comes back as a UserProfileUpdateResultDto inside the result.
        /// </summary>
        Task<CommandResult<UserProfileUpdateResultDto>> UpdateProfileAsync(UserProfileDto userProfileDto, CancellationToken? cancellationToken = null);
        Task<QueryResult<UserProfileDto>> GetUserProfileAsync(int userId, bool forceRefresh = false,
                                                                     CancellationToken? cancellationToken = null);
        /// <summary>
        /// Gallery entries come back as strings, paged with skip 0 and take 20 by default.
        /// </summary>
        Task<QueryResult<List<string>>> GetGalleryAsync(int profileId, int skip = 0, int take = 20,
                                                        CancellationToken? cancellationToken = null);
    }
}
