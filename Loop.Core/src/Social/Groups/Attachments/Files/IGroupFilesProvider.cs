/*
 * Declares paged, sortable file loading for one group: SortBy picks one of the SortOptions, and
 * GetFiles loads from a skip offset.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups.Attachments.Files
{
    public interface IGroupFilesProvider
    {
        Task<ProgressivelyLoaded<PostedFile>> GetFiles(int skip);

        IEnumerable<SortOption> SortOptions { get; }

        void SortBy(SortOption sortOption);
    }
}
