/*
 * Generic async CRUD over a sqlite-net table. The entity type must derive from EntityBase and have
 * a parameterless constructor, as sqlite-net table mapping requires.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Data.Entities;
using SQLite;

namespace Loop.Core.Data.Repositories.Base
{
    public interface IRepositoryBase<TEntity>
        where TEntity : EntityBase, new()
    {
        /// <summary>
        /// The query object comes wrapped in a Task, so callers await once before composing Where
        /// or OrderBy on it.
        /// </summary>
        Task<AsyncTableQuery<TEntity>> AsQueryable();
        Task<TEntity> GetAsync(object id);
        Task<List<TEntity>> GetAsync();
        Task<int> InsertAsync(TEntity entity);
        Task<int> InsertAsync(IEnumerable<TEntity> entities);
        Task<int> InsertOrReplaceAsync(TEntity entity);
        Task<int> UpdateAsync(TEntity entity);
        Task<int> DeleteAsync(TEntity entity);
        Task<int> DeleteAllAsync();
    }
}
