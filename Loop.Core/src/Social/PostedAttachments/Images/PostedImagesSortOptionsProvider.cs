/*
 * Builds the sort choices offered for posted images: file name, date and author, each in ascending
 * and descending order, six options in all. It uses the same field keys and translation keys as
 * the posted files list. Labels and direction words are translated once when the provider is built
 * and reused on every call. Date descending is the only option with Selected set to true.
 */
using System.Collections.Generic;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.PostedAttachments.Images
{
    public class PostedImagesSortOptionsProvider : IPostedImagesSortOptionsProvider
    {
        /// <summary>
        /// One SortByField per sortable field; each is shared by its ascending and descending
        /// options.
        /// </summary>
        private readonly SortByField FileNameField;
        private readonly SortByField DateField;
        private readonly SortByField AuthorField;
        /// <summary>
        /// Direction text for display only; the enum AttachmentSortOrder carries the actual
        /// direction.
        /// </summary>
        private readonly string Ascending;
        private readonly string Descending;
        public PostedImagesSortOptionsProvider(ILocalizationService localizationService)
        {
            FileNameField = new SortByField {Value = "FileName", Label = localizationService.Translate("FileName")};
            DateField = new SortByField {Value = "Date", Label = localizationService.Translate("Date")};
            AuthorField = new SortByField {Value = "Author", Label = localizationService.Translate("Author") };
            Ascending = localizationService.Translate("Ascending");
            Descending = localizationService.Translate("Descending");
        }
        /// <summary>
        /// Creates fresh SortOption objects on each call, so setting Selected on one returned list
        /// leaves later lists unchanged. The field objects inside them are shared across calls.
        /// Options are ordered field by field, with ascending before descending.
        /// </summary>
        public List<SortOption> Provide()
        {
            return new List<SortOption>
            {
                new SortOption()
                {
                    AttachmentSortBy = FileNameField,
                    SortDirectionDescription = Ascending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Asc,
                    Selected = false
                },
                new SortOption()
                {
                    AttachmentSortBy = FileNameField,
                    SortDirectionDescription = Descending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Desc,
                    Selected = false
                },
                new SortOption()
                {
                    AttachmentSortBy = DateField,
                    SortDirectionDescription = Ascending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Asc,
                    Selected = false
                },
                new SortOption()
                {
                    AttachmentSortBy = DateField,
                    SortDirectionDescription = Descending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Desc,
                    Selected = true
                },
                new SortOption()
                {
                    AttachmentSortBy = AuthorField,
                    SortDirectionDescription = Ascending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Asc,
                    Selected = false
                },
                new SortOption()
                {
                    AttachmentSortBy = AuthorField,
                    SortDirectionDescription = Descending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Desc,
                    Selected = false
                },
            };
        }
    }
}
