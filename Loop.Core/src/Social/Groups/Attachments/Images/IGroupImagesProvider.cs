/*
 * Declares paged, sortable image loading for one group. Unlike the files provider, GetImages also
 * takes an optional cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups.Attachments.Images
{
    public interface IGroupImagesProvider
    {
        Task<ProgressivelyLoaded<PostedImage>> GetImages(int skip, CancellationToken? cancellationToken = null);

        void SortBy(SortOption sortOption);

        IEnumerable<SortOption> SortOptions { get; }
    }
}
