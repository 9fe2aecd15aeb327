/*
 * Tests for `CacheService`, `CacheRepository` and `UserProfileRepository` on the shared test
 * database file. Every test takes fresh keys or e-mails from GUIDs, so rows left by other tests on
 * the same connection neither match nor get removed. The tests cover overwrite on one key, expiry,
 * prefix removal, dropping unreadable rows, lookup by e-mail, and a query that stays usable while
 * another repository writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Customers;
using Loop.Core.Data.Cache;
using Loop.Core.Data.Entities;
using Loop.Core.Data.Repositories;
using Xunit;

namespace Loop.Tests.CoreBase
{
    /// <summary>
    /// Grouped under the `TestDatabase` collection with the other classes that use the shared
    /// connection.
    /// </summary>
    [Collection(nameof(TestDatabase))]
    public class CacheRepositoryTests
    {
        [Fact]
        public async Task CachedObjectsRoundTripAndAKeyKeepsOneRow()
        {
            var cache = TestDatabase.CacheService();
            var key = TestDatabase.NewKey();

            await cache.AddAsync(key, new List<Customer> { new Customer { Code = "A", Name = "First" } }, TimeSpan.FromHours(1));
            // Same key a second time: the expected result is the second list and its ETag. The
            // repository check below then shows the write replaced the row instead of adding one.
            await cache.AddAsync(key, new List<Customer> { new Customer { Code = "B", Name = "Second" } }, TimeSpan.FromHours(1), "etag-2");

            var customers = await cache.GetAsync<List<Customer>>(key);
            Assert.Equal("B", Assert.Single(customers).Code);
            Assert.Equal("etag-2", await cache.GetETagAsync(key));

            var repository = new CacheRepository(TestDatabase.Connection());
            // The predicate form of `Single` asserts exactly one row with this key among all rows
            // in the table.
            Assert.Single(await repository.GetAsync(), x => x.Key == key);
        }

        [Fact]
        public async Task ExpiredEntriesAreOnlyReadWhenExpiryIsIgnored()
        {
            var cache = TestDatabase.CacheService();
            var key = TestDatabase.NewKey();

            // A negative lifetime makes the entry already expired when it is written.
            await cache.AddAsync(key, new Customer { Code = "OLD" }, TimeSpan.FromSeconds(-1));

            Assert.Null(await cache.GetNotExpiredAsync<Customer>(key));
            Assert.Equal("OLD", (await cache.GetAsync<Customer>(key)).Code);

            // Removes expired rows, so the plain `GetAsync` that read "OLD" above now finds
            // nothing.
            await cache.EmptyExpiredAsync();
            Assert.Null(await cache.GetAsync<Customer>(key));
        }

        [Fact]
        public async Task EmptyingByPrefixLeavesOtherKeys()
        {
            var cache = TestDatabase.CacheService();
            // Yields keys such as "HR-<guid>" and "UPRF-<guid>". The GUID keeps the "HR" prefix
            // from matching keys written by other tests.
            var prefix = TestDatabase.NewKey("HR");
            var other = TestDatabase.NewKey("UPRF");

            // `TimeSpan.MaxValue` keeps these entries from expiring while the test runs.
            await cache.AddAsync(prefix + "Settings", "1", TimeSpan.MaxValue);
            // The key includes a quote and SQL text. The prefix removal has to treat it as a plain
            // value, and reading `other` afterwards shows the table is still there.
            await cache.AddAsync(prefix + "Grades'; DROP TABLE CacheBlobEntity; --", "2", TimeSpan.MaxValue);
            await cache.AddAsync(other, "3", TimeSpan.MaxValue);

            await cache.EmptyAllStartingWithKey(prefix);

            // A removed key read as `int` gives `default(int)`, 0. "1" and "3" were stored as
            // strings and read back as numbers.
            Assert.Equal(0, await cache.GetAsync<int>(prefix + "Settings"));
            Assert.Equal(3, await cache.GetAsync<int>(other));
        }

        [Fact]
        public async Task UnreadableContentsAreDroppedOnRead()
        {
            var cache = TestDatabase.CacheService();
            var key = TestDatabase.NewKey();
            // This content can't be read back as a `Customer`.
            await cache.AddAsync(key, "{not json", TimeSpan.MaxValue);

            Assert.Null(await cache.GetAsync<Customer>(key));
            // The failed read also removed the row, since the repository no longer finds the key.
            Assert.Null(await new CacheRepository(TestDatabase.Connection()).GetAsync(key));
        }

        [Fact]
        public async Task UserProfilesAreFoundByEmail()
        {
            var repository = new UserProfileRepository(TestDatabase.Connection());
            var email = $"{Guid.NewGuid():N}@example.org";
            var otherEmail = $"{Guid.NewGuid():N}@example.org";

            await repository.InsertAsync(new[]
            {
                new UserProfileEntity { UserId = 7, Email = email },
                new UserProfileEntity { UserId = 8, Email = otherEmail },
            });

            Assert.Equal(7, (await repository.FindByEmailAsync(email)).UserId);
            // The same address in upper case is not found, so the lookup compares e-mails exactly,
            // case included.
            Assert.Null(await repository.FindByEmailAsync(email.ToUpperInvariant()));
            // Addresses with no profile are skipped rather than returned as nulls: three addresses
            // in, two profiles out.
            var found = await repository.FindByEmailsAsync(new[] { email, otherEmail, "nobody@example.org" });
            Assert.Equal(new[] { 7, 8 }, found.Select(x => x.UserId).OrderBy(x => x));
        }

        [Fact]
        public async Task StoringProfilesLeavesTheSharedConnectionOpenForAQueryUnderWay()
        {
            var cache = TestDatabase.CacheService();
            var key = TestDatabase.NewKey();
            await cache.AddAsync(key, "1", TimeSpan.MaxValue);

            // A cache read takes its query from the shared connection and runs it after an await;
            // profiles stored in between, as from another thread, must leave that connection open.
            var query = await new CacheRepository(TestDatabase.Connection()).AsQueryable();
            await new UserProfileRepository(TestDatabase.Connection()).InsertAsync(new[]
            {
                new UserProfileEntity { UserId = 9, Email = $"{Guid.NewGuid():N}@example.org" }
            });

            // The query built before the insert only runs here, on the connection the insert also
            // used.
            Assert.Single(await query.Where(x => x.Key == key).ToListAsync());
        }
    }
}
