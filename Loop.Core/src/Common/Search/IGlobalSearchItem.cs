/*
 * Common shape of a search result: id, image URL, name and a read-only HasImage flag.
 */
namespace Loop.Core.Common.Search
{
    public interface IGlobalSearchItem
    {
        int Id { get; set; }
        string ImageUrl { get; set; }
        string Name { get; set; }
        
        bool HasImage { get; }
    }
}
