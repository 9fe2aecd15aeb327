/*
 * Loads a page's images in batches through the pages service, sorted by the option currently
 * marked selected, and reports whether more images remain. As with page files, one item beyond the
 * batch is requested and dropped only to detect a further batch. SortBy rewrites the Selected
 * flags on SortOptions, and GetImages reads them each time, so a sort change applies from the next
 * call.
 */
using Loop.Core.Social.Dto;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

namespace Loop.Core.Social.Pages.Attachments.Images
{
    public class PageImagesProvider : IPageImagesProvider
    {
        /// <summary>
        /// Includes the look-ahead item. A full reply of 32 returns 31 images with CanFetchMore
        /// true.
        /// </summary>
        public int NumberOfItemsToFetch = 32;

        public IPagesService Service { get; set; }
        public int PageId { get; set; }

        public async Task<ProgressivelyLoaded<PostedImage>> GetImages(int skip,
            CancellationToken? cancellationToken = default)
        {
            var sortParam = GetSelectedSortOption();
            var result = await Service.GetPageImagesAsync(PageId, skip, NumberOfItemsToFetch,sortParam, cancellationToken).ConfigureAwait(false);
            // On failure the result is an empty list with no further loading; the error itself is
            // not surfaced.
            if (!result.IsSuccess)
                return new ProgressivelyLoaded<PostedImage>
                {
                    Items = new List<PostedImage>(),
                    CanFetchMore = false
                };

            var images = result.Data;
            // Fewer than 32 images means this is the final batch, so every image is returned.
            if (images.Count < NumberOfItemsToFetch)
                return new ProgressivelyLoaded<PostedImage>
                {
                    Items = images,
                    CanFetchMore = false
                };

            return new ProgressivelyLoaded<PostedImage>
            {
                Items = images.GetRange(0, NumberOfItemsToFetch - 1),
                CanFetchMore = true
            };
        }

        public void SortBy(SortOption sortOption)
        {
            // Each option is compared with IsSameAs and its Selected flag is set from that
            // comparison.
            foreach (var option in SortOptions) option.Selected = option.IsSameAs(sortOption);
        }
        public IEnumerable<SortOption> SortOptions { get; set; }

        private SortOption GetSelectedSortOption()
        {
            return SortOptions.FirstOrDefault(s => s.Selected);
        }

    }
}
