/*
 * Declares lookups by email: a single user id for one address, and profiles for a list of
 * addresses.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Users
{
    public interface IUsersService
    {
        Task<int> GetUserIdForEmailAsync(string emailAddress, CancellationToken? cancellationToken = null);

        Task<IEnumerable<UserProfileDto>> GetProfilesByEmailsAsync(List<string> emailAddresses, CancellationToken? cancellationToken = null);
    }
}
