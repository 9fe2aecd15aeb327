/*
 * Declares the settable integer Id that entities share.
 */
namespace Loop.Core.Shared.Entities
{
    public interface IBaseEntity
    {
        int Id { get; set; }
    }
}
