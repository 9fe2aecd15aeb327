/*
 * Builds the sort choices offered for posted files. Each of three fields (file name, date and
 * author) is paired with ascending and descending order, giving six options. Field labels and
 * direction words are translated once in the constructor. The same SortByField instances are
 * shared by both options of a field and by every list Provide returns. Date descending is the only
 * option marked Selected, so it acts as the starting choice.
 */
using System.Collections.Generic;
using Loop.Core.Abstractions;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.PostedAttachments.Files
{
    public class PostedFilesSortOptionsProvider : IPostedFilesSortOptionsProvider
    {
        /// <summary>
        /// Value holds the fixed key of each field and Label holds its translated text.
        /// </summary>
        private readonly SortByField FileNameField;
        private readonly SortByField DateField;
        private readonly SortByField AuthorField;
        /// <summary>
        /// Translated direction words shown beside each option; they are stored apart from the
        /// PostedAttachmentSortOrder value that sets the real order.
        /// </summary>
        private readonly string Ascending;
        private readonly string Descending;

        public PostedFilesSortOptionsProvider(ILocalizationService localizationService)
        {
            FileNameField = new SortByField {Value = "FileName", Label = localizationService.Translate("FileName")};
            DateField = new SortByField {Value = "Date", Label = localizationService.Translate("Date")};
            AuthorField = new SortByField {Value = "Author", Label = localizationService.Translate("Author")};
            Ascending = localizationService.Translate("Ascending");
            Descending = localizationService.Translate("Descending");
        }
        
        /// <summary>
        /// Returns a new list on each call, but its options point to the same three field objects,
        /// so changing a field's Label through one list changes it in every list. The options run
        /// field by field, ascending before descending: file name asc, file name desc, date asc,
        /// date desc, author asc, author desc.
        /// </summary>
        public List<SortOption> Provide()
        {
            return new List<SortOption>
            {
                new SortOption
                {
                    AttachmentSortBy = FileNameField,
                    SortDirectionDescription = Ascending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Asc,
                    Selected = false
                },
                 new SortOption
                 {
                    AttachmentSortBy = FileNameField,
                    SortDirectionDescription = Descending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Desc,
                    Selected = false
                },
                new SortOption
                {
                    AttachmentSortBy = DateField,
                    SortDirectionDescription = Ascending,
                    AttachmentSortOrder = PostedAttachmentSortOrder.Asc,
                     Selected = false
                },
                new SortOption
                {
                    AttachmentSortBy = DateField,
                      SortDirectionDescription = Descending,
                      AttachmentSortOrder = PostedAttachmentSortOrder.Desc,
                      Selected = true
                },
                new SortOption
                {
                         AttachmentSortBy = AuthorField,
                         SortDirectionDescription = Ascending,
                         AttachmentSortOrder = PostedAttachmentSortOrder.Asc,
                         Selected = false
                     },
                     new SortOption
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
