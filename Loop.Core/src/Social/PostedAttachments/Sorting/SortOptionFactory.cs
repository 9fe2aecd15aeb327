/*
 * Builds a SortOption from a sort field, a sort order and a selected flag; the interface declares
 * only that one creation method.
 */
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.PostedAttachments.Sorting
{
    public class SortOptionFactory : ISortOptionFactory
    {
		public SortOption CreateItem(SortByField sortBy, PostedAttachmentSortOrder sortOrder, bool isSelected)
		{
            // Each call returns a new instance, so options built for a list share no state.
            return new SortOption
            {
                AttachmentSortBy = sortBy,
                AttachmentSortOrder = sortOrder,
                Selected = isSelected
            };
        }
    }

    public interface ISortOptionFactory
    {
        SortOption CreateItem(SortByField sortBy, PostedAttachmentSortOrder sortOrder, bool isSelected);
    }
}
