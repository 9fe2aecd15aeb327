using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Loop.Core.Data.Cache;
using Loop.Core.Data.Repositories.Base;
using Microsoft.Extensions.Configuration;
using Xunit;

// The SQLite connection, the Forms application with its popup stack and the navigation registry are
// the process's own, and the tests' hosts share them (the same customer and user keys among them),
// so test classes run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Loop.Tests.CoreBase
{
    /// <summary>
    /// The app's own SQLite connection on a temporary file. The connection is shared by the whole
    /// process, so tests use keys of their own.
    /// </summary>
    internal static class TestDatabase
    {
        private static readonly string FilePath = Path.Combine(Path.GetTempPath(), $"loop-tests-{Guid.NewGuid():N}.db3");

        public static DbConnection Connection()
        {
            var configuration = new ConfigurationBuilder()
                .AddInMemoryCollection(new Dictionary<string, string> { { "LocalDatabase:FileName", FilePath } })
                .Build();
            return new DbConnection(configuration);
        }

        public static CacheService CacheService() => new CacheService(new CacheRepository(Connection()));

        /// <summary>
        /// Empties the cache, as on a device whose previous user signed out. The app's hosts share
        /// the one connection (the file name a host sets counts only before the first use), so what
        /// an earlier test's host cached under the app's fixed keys would otherwise be read as
        /// this one's.
        /// </summary>
        public static Task EmptyCacheAsync() => CacheService().EmptyAllAsync();

        public static string NewKey(string prefix = "test") => $"{prefix}-{Guid.NewGuid():N}";
    }
}
