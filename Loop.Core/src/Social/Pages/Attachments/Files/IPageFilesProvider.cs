/*
 * Declares a sortable, paged source of files: GetFiles takes a skip offset and yields
 * ProgressivelyLoaded<PostedFile>, and SortBy picks one of SortOptions.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.Attachments.Files
{
    public interface IPageFilesProvider
    {
        Task<ProgressivelyLoaded<PostedFile>> GetFiles(int skip, CancellationToken? cancellationToken = null);
        IEnumerable<SortOption> SortOptions { get; }
        void SortBy(SortOption sortOption);
    }
}
