/*
 * Resolves users from email addresses, using the local user-profile store as a cache in front of
 * the social API. Stored profiles are served without a remote call, while addresses not found
 * locally are requested through the query handler and the returned profiles are inserted into the
 * store. GetUserIdForEmailAsync builds on GetProfilesByEmailsAsync for addresses with no stored
 * profile and reduces the outcome to a single user ID.
 */
namespace Loop.Core.Social.Users
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Http;
    using Loop.Core.Data.Entities;
    using Loop.Core.Data.Repositories;
    using Loop.Core.RequestHandlers;
    using Loop.Core.Social.Dto;

    public class UsersService : IUsersService
    {
        private readonly ISocialApiClient _socialApiClient;
        private readonly IQueryHandler _queryHandler;
        private readonly IUserProfileRepository _userProfileRepository;

        public UsersService(ISocialApiClient socialApiClient, IQueryHandler queryHandler, IUserProfileRepository userProfileRepository)
        {
            _socialApiClient = socialApiClient;
            _queryHandler = queryHandler;
            _userProfileRepository = userProfileRepository;
        }

        public async Task<int> GetUserIdForEmailAsync(string emailAddress, CancellationToken? cancellationToken = null)
        {
            var profile = await _userProfileRepository.FindByEmailAsync(emailAddress).ConfigureAwait(false);

            // A stored profile counts as a hit only with a positive UserId; a stored UserId of 0
            // triggers a remote lookup.
            if (profile != null && profile.UserId > 0)
            {
                return profile.UserId;
            }

            // A stored profile without a user id is looked up on the server directly; an address with
            // no stored profile goes through GetProfilesByEmailsAsync, which stores what it finds.
            var userProfile = profile == null
                ? await GetProfilesByEmailsAsync(new List<string> { emailAddress }, cancellationToken).ConfigureAwait(false)
                : (await _queryHandler.HandleRemoteQueryAsync(
                    () => _socialApiClient.GetProfilesByEmailsAsync(new List<string> { emailAddress }, cancellationToken))
                .ConfigureAwait(false)).Data;
            var userId = userProfile?.FirstOrDefault()?.UserId;

            // -1 stands for "no ID found", as when the profile list comes back null or empty.
            return userId.HasValue ? userId.GetValueOrDefault() : -1;
        }

        public async Task<IEnumerable<UserProfileDto>> GetProfilesByEmailsAsync(List<string> emailAddresses, CancellationToken? cancellationToken = null)
        {
            // A null list gives null, not an empty sequence.
            if (emailAddresses == null)
            {
                return null;
            }

            var profiles = await _userProfileRepository.FindByEmailsAsync(emailAddresses).ConfigureAwait(false);

            // The full-hit test compares counts only: when the store returns as many profiles as
            // addresses were requested, no remote call is made and the stored profiles are mapped
            // lazily to DTOs.
            if (profiles != null && profiles.Count == emailAddresses.Count)
            {
                return profiles?.Select(x => new UserProfileDto
                {
                    UserId = x?.UserId ?? 0,
                    Email = x?.Email
                });
            }

            // Only addresses without a stored profile are requested remotely, so a partial hit
            // returns the fetched profiles together with the cached ones.
            List<string> missingProfiles = emailAddresses.Except(profiles?.Select(x => x.Email) ?? System.Array.Empty<string>()).ToList();
            // Except uses default string equality and yields distinct values, so duplicate
            // addresses are requested once, and an address whose stored Email differs only in case
            // is requested again. Example: for a@x and b@x with only a@x stored, only b@x is sent.
            var result = await _queryHandler.HandleRemoteQueryAsync(
                    () =>
                    {
                        return _socialApiClient.GetProfilesByEmailsAsync(missingProfiles, cancellationToken);
                    })
                .ConfigureAwait(false);

            if (result.IsSuccess && result.Data?.Any() == true)
            {
                // Fetched profiles are inserted so the next call finds them locally; a null entry
                // becomes a row with UserId 0 and a null Email.
                await _userProfileRepository.InsertAsync(result.Data.Select(x => new UserProfileEntity
                {
                    UserId = x?.UserId ?? 0,
                    Email = x?.Email
                })).ConfigureAwait(false);
            }

            // On failure with no stored profiles this is the default data, so callers get null rather than an error.
            var cachedProfiles = profiles?.Select(x => new UserProfileDto { UserId = x?.UserId ?? 0, Email = x?.Email }).ToList();
            // Otherwise stored profiles come first, then fetched ones; continuing the example, the
            // result is a@x followed by b@x.
            return cachedProfiles == null || cachedProfiles.Count == 0
                ? result.Data
                : cachedProfiles.Concat(result.Data ?? Enumerable.Empty<UserProfileDto>());
        }
    }
}
