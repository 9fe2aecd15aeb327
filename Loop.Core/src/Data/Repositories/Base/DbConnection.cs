/*
 * Supplies one shared SQLite async connection for the repositories. Each constructor call
 * overwrites a static database path. The connection is created lazily on the first Connection
 * read, so an instance must be constructed before then. Later constructions change the path but
 * never replace a connection that is already open.
 */
using SQLite;
using Microsoft.Extensions.Configuration;
using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace Loop.Core.Data.Repositories.Base
{
    public class DbConnection : IDbConnection
    {
        private static string _databasePath;
        private const SQLiteOpenFlags Flags = SQLiteOpenFlags.ReadWrite | SQLiteOpenFlags.Create | SQLiteOpenFlags.FullMutex | SQLiteOpenFlags.SharedCache;

        public DbConnection(IConfiguration configuration)
        {
            // If the LocalDatabase:FileName setting is missing, only the app-data folder path is
            // produced.
            _databasePath = System.IO.Path.Combine(
                Xamarin.Essentials.FileSystem.AppDataDirectory,
                configuration["LocalDatabase:FileName"]);
        }

        static readonly Lazy<SQLiteAsyncConnection> DatabaseConnectionHolder = new Lazy<SQLiteAsyncConnection>(() =>
        {
            // The third argument tells sqlite-net to store DateTime values as ticks.
            return new SQLiteAsyncConnection(_databasePath, Flags,true );
        });

        public SQLiteAsyncConnection Connection => DatabaseConnectionHolder.Value;
    }
}
