/*
 * Adds email lookups to the generic repository. Each method awaits the base AsQueryable and then
 * runs its filter asynchronously.
 */
using Loop.Core.Data.Entities;
using Loop.Core.Data.Repositories.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Loop.Core.Data.Repositories
{
    public class UserProfileRepository : RepositoryBase<UserProfileEntity>, IUserProfileRepository
    {
        public UserProfileRepository(IDbConnection dbConnection) : base(dbConnection)
        {
        }

        public async Task<UserProfileEntity> FindByEmailAsync(string email)
        {
            // Returns the first profile whose Email equals the argument, or null when none
            // matches.
            return await (await this.AsQueryable().ConfigureAwait(false))
                .FirstOrDefaultAsync(x => x.Email == email).ConfigureAwait(false);
        }

        public async Task<List<UserProfileEntity>> FindByEmailsAsync(IEnumerable<string> emails)
        {
            // Returns every profile whose Email is one of the given values, as a list.
            return await (await this.AsQueryable().ConfigureAwait(false))
                .Where(x => emails.Contains(x.Email))
                .ToListAsync().ConfigureAwait(false);
        }
    }
}
