/*
 * A sort choice for posted attachments, pairing a field with a direction and a selected flag.
 */
namespace Loop.Core.Social.Dto
{
    public struct SortByField
    {
        public string Value { get; set; }
        public string Label { get; set; }
    }

    public class SortOption
    {
        /// <summary>
        /// Joins the field label and direction text with a space, so "Name" and "ascending" give
        /// "Name ascending".
        /// </summary>
        public string Label => $"{AttachmentSortBy.Label} {SortDirectionDescription}";

        public bool Selected { get; set; }

        public SortByField AttachmentSortBy { get; set; }

        public PostedAttachmentSortOrder AttachmentSortOrder { get; set; }

        public string SortDirectionDescription { get; set; }

        /// <summary>
        /// Compares only the field value and the sort order, ignoring labels and Selected;
        /// sortOption must not be null.
        /// </summary>
        public virtual bool IsSameAs(SortOption sortOption) => sortOption.AttachmentSortBy.Value == AttachmentSortBy.Value && sortOption.AttachmentSortOrder == AttachmentSortOrder;
    }
}
