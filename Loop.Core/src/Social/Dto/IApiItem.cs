/*
 * Minimal contract for API items: a single read-write integer ID.
 */
namespace Loop.Core.Social.Dto
{
    public interface IApiItem
    {
        int ID { get; set; }
    }
}
