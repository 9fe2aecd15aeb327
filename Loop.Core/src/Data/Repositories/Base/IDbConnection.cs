/*
 * Exposes a sqlite-net async connection as a read-only property.
 */
using SQLite;

namespace Loop.Core.Data.Repositories.Base
{
    public interface IDbConnection
    {
        SQLiteAsyncConnection Connection { get; }
    }
}
