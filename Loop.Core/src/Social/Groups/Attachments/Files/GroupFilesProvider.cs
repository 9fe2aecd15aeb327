/*
 * Pages through a group's files by fetching one item more than it returns, and tracks which sort
 * option is selected. GetFiles asks the group service for NumberOfItemsToFetch items from skip,
 * sorted by the selected option, and reports whether more exist. Client, GroupId and SortOptions
 * must be set before use, as the factory does.
 */
using System.Linq;
using System.Threading.Tasks;
using Loop.Core.RequestHandlers;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Groups.Attachments.Files
{
    public class GroupFilesProvider : IGroupFilesProvider
    {
        public int GroupId { get; set; }

        public IGroupService Client { get; set; }

        public System.Collections.Generic.IEnumerable<SortOption> SortOptions { get; set; }

        /// <summary>
        /// Asking for 21 items to show 20 means that a full batch of 21 proves at least one more
        /// exists.
        /// </summary>
        public int NumberOfItemsToFetch = 21;

        public async Task<ProgressivelyLoaded<PostedFile>> GetFiles(int skip)
        {
            var sortOption = GetSelectedSortOption();

            var result = await Client.GetGroupFilesAsync(GroupId, skip,
                NumberOfItemsToFetch, sortOption);

            // A failed call yields an empty page with CanFetchMore false.
            if (!result.IsSuccess)
            {
                return new ProgressivelyLoaded<PostedFile>()
                {
                    CanFetchMore = false,
                    Items = new System.Collections.Generic.List<PostedFile>()
                };
            }

            var filesFetched = result.Data;

            // Fewer than requested means the end has been reached, so everything fetched is
            // returned.
            if(filesFetched.Count < NumberOfItemsToFetch)
            {
                return new ProgressivelyLoaded<PostedFile>()
                {
                    Items = filesFetched,
                    CanFetchMore = false
                };
            }

            return new ProgressivelyLoaded<PostedFile>()
            {
                Items = filesFetched.GetRange(0, NumberOfItemsToFetch - 1), //Do not return the extra file we fetched, which was used only to check whether we have more results
                CanFetchMore = true
            };
        }

        /// <summary>
        /// Marks as selected only the options that IsSameAs matches. GetFiles then uses the first
        /// selected one, or null if none is selected.
        /// </summary>
        public void SortBy(SortOption sortOption)
        {
            foreach (var s in SortOptions)
            {
                s.Selected = s.IsSameAs(sortOption);
            }
        }

        private SortOption GetSelectedSortOption()
        {
            return SortOptions.FirstOrDefault(s => s.Selected);
        }
    }
}
