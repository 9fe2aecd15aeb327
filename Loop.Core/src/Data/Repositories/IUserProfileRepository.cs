/*
 * User profile repository that adds lookup of one profile by email, or of several profiles from a
 * list of emails.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Data.Entities;
using Loop.Core.Data.Repositories.Base;

namespace Loop.Core.Data.Repositories
{
    public interface IUserProfileRepository : IRepositoryBase<UserProfileEntity>
    {
        Task<UserProfileEntity> FindByEmailAsync(string email);
        Task<List<UserProfileEntity>> FindByEmailsAsync(IEnumerable<string> emails);
    }
}
