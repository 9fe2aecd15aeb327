/*
 * Provides generic create, read, update and delete operations for one entity type over a shared
 * SQLite async connection. Every method first calls GetDatabaseConnection, which creates the
 * entity's table on first use, so callers need no setup step. Derived repositories add their own
 * queries through QueryAsync and AsQueryable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.Data.Entities;
using SQLite;

namespace Loop.Core.Data.Repositories.Base
{
    public abstract class RepositoryBase<TEntity> : IRepositoryBase<TEntity>
        where TEntity : EntityBase, new()
    {
        private readonly IDbConnection _dbConnection;

        protected RepositoryBase(IDbConnection dbConnection)
        {
            _dbConnection = dbConnection;
        }
        
        protected async ValueTask<SQLiteAsyncConnection> GetDatabaseConnection<T>()
        {
            // True when no mapping for T exists yet; only then are write-ahead logging enabled and
            // the table created from T's attributes, after which the mapping exists and later
            // calls skip this step.
            var mapped = _dbConnection.Connection.TableMappings.All(x => x.MappedType != typeof(T));
            
            if (mapped)
            {
                await _dbConnection.Connection.EnableWriteAheadLoggingAsync().ConfigureAwait(false);
                await _dbConnection.Connection.CreateTablesAsync(CreateFlags.None, typeof(T)).ConfigureAwait(false);
            }

            return _dbConnection.Connection;
        }

        /// <summary>
        /// Runs raw SQL with '?' placeholders bound in order from parameters, mapping any returned
        /// rows to TEntity.
        /// </summary>
        protected async Task<List<TEntity>> QueryAsync(string query, object[] parameters)
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            return await connection.QueryAsync<TEntity>(query, parameters).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns a deferred query; no SQL runs until a method such as ToListAsync or
        /// FirstOrDefaultAsync executes it.
        /// </summary>
        public async Task<AsyncTableQuery<TEntity>> AsQueryable()
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            return connection.Table<TEntity>();
        }

        public async Task<TEntity> GetAsync(object id)
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            // Looks up by primary key; returns null when no row has that key.
            return await connection.FindAsync<TEntity>(id).ConfigureAwait(false);
        }

        public async Task<List<TEntity>> GetAsync()
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            return await connection.Table<TEntity>().ToListAsync().ConfigureAwait(false);
        }

        public async Task<int> InsertAsync(TEntity entity)
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            return await connection.InsertAsync(entity).ConfigureAwait(false);
        }

        /// <summary>
        /// Inserts all entities in one transaction; the shared connection stays open for the other
        /// calls that use it.
        /// </summary>
        public async Task<int> InsertAsync(IEnumerable<TEntity> entities)
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            var count = await connection.InsertAllAsync(entities, true).ConfigureAwait(false);
            return count;
        }

        public async Task<int> InsertOrReplaceAsync(TEntity entity)
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            // Replaces any row with the same primary key instead of failing on the conflict.
            return await connection.InsertOrReplaceAsync(entity).ConfigureAwait(false);
        }

        public async Task<int> UpdateAsync(TEntity entity)
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            // Matches the row by Id; the result is the number of rows changed, 0 when no row has
            // that Id.
            return await connection.UpdateAsync(entity).ConfigureAwait(false);
        }

        public async Task<int> DeleteAsync(TEntity entity)
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            return await connection.DeleteAsync(entity).ConfigureAwait(false);
        }

        public async Task DeleteAsync(IEnumerable<TEntity> entityEnumerable)
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            // Materialized once before the transaction; a null input commits an empty transaction.
            // Rows are deleted by Id only, and all deletions commit or roll back together.
            var entities = entityEnumerable?.ToList();

            await connection.RunInTransactionAsync(x =>
            {
                if (entities != null)
                {
                    foreach (var entity in entities)
                    {
                        x.Delete<TEntity>(entity.Id);
                    }
                }
                
            }).ConfigureAwait(false);
        }

        public async Task<int> DeleteAllAsync()
        {
            var connection = await GetDatabaseConnection<TEntity>().ConfigureAwait(false);
            // Removes every row but keeps the table; returns the count removed.
            return await connection.DeleteAllAsync<TEntity>().ConfigureAwait(false);
        }
    }
}
