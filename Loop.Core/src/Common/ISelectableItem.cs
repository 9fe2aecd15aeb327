/*
 * A list item with a settable string id, title and selection flag.
 */
namespace Loop.Core.Common
{
    public interface ISelectableItem
    {
        string Id { get; set; }
        string Title { get; set; }
        bool IsSelected { get; set; }
    }
}
