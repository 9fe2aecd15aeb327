/*
 * Declares a sortable, paged source of images: GetImages takes a skip offset and yields
 * ProgressivelyLoaded<PostedImage>, and SortBy picks one of SortOptions.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.Attachments.Images
{
    public interface IPageImagesProvider
    {
        Task<ProgressivelyLoaded<PostedImage>> GetImages(int skip, CancellationToken? cancellationToken = null);
        void SortBy(SortOption sortOption);

        IEnumerable<SortOption> SortOptions { get; }
    }
}
