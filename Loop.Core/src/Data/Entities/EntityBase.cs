/*
 * Gives every entity an auto-incremented integer primary key named Id.
 */
using SQLite;

namespace Loop.Core.Data.Entities
{
    public abstract class EntityBase
    {
        [NotNull]
        [PrimaryKey, AutoIncrement]
        public int Id { get; set; }
    }
}
