/*
 * Declares an item's id, its selection and expand state, and whether its details are already
 * loaded.
 */
namespace Loop.Core.Roster.Models.Common
{
    public interface IExpandableRosterItem
    {
        string Id { get; set; }
        
        bool DetailsLoaded { get; set; }
        
        bool IsExpanded { get; set; }

        bool IsSelected { get; set; }
    }
}
