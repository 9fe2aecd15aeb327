/*
 * Pages through a group's images by requesting one more item than it returns, which shows whether
 * more exist. Results are sorted by the selected sort option. Service, GroupId and SortOptions
 * must be set first, and the cancellation token is passed through to the group service.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups.Attachments.Images
{
    public class GroupImagesProvider : IGroupImagesProvider
    {
        public IGroupService Service { get; set; }
        /// <summary>
        /// 21 items are requested, and at most 20 are returned per page.
        /// </summary>
        public int NumberOfItemsToFetch = 21;
        public int GroupId { get; set; }

        public async Task<ProgressivelyLoaded<PostedImage>> GetImages(int skip,
            CancellationToken? cancellationToken = null)
        {
            var sortOption = GetSelectedSortOption();

            var result = await Service
                .GetGroupImagesAsync(GroupId, skip, NumberOfItemsToFetch, sortOption, cancellationToken)
                .ConfigureAwait(false);

            // A failed call yields an empty page with no more to fetch, so callers cannot tell a
            // failure from an empty group.
            if (!result.IsSuccess)
            {
                return new ProgressivelyLoaded<PostedImage>
                {
                    Items = new System.Collections.Generic.List<PostedImage>(),
                    CanFetchMore = false
                };
            }

            var imagesFetched = result.Data;

            // For example, 14 images back gives all 14 and CanFetchMore false, while 21 back gives
            // the first 20 and true.
            if(imagesFetched.Count < NumberOfItemsToFetch)
            {
                return new ProgressivelyLoaded<PostedImage>()
                {
                    Items = imagesFetched,
                    CanFetchMore = false
                };
            }

            return new ProgressivelyLoaded<PostedImage>()
            {
                Items = imagesFetched.GetRange(0, NumberOfItemsToFetch - 1), //Do not return the extra image we fetched, which was used only to check whether we have more results
                CanFetchMore = true
            };
        }

        /// <summary>
        /// The first option left marked Selected decides the order of the next GetImages call.
        /// </summary>
        public void SortBy(SortOption sortOption)
        {
            foreach (var s in SortOptions)
            {
                s.Selected = s.IsSameAs(sortOption);
            }
        }

        public System.Collections.Generic.IEnumerable<SortOption> SortOptions { get; set; }

        private SortOption GetSelectedSortOption()
        {
            return SortOptions.FirstOrDefault(s => s.Selected);
        }
    }
}
