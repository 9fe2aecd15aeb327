/*
 * Holds the descriptive data for one page on a timeline, which TimelineInfoAndPostsModel carries
 * as PageInfo.
 */
using Loop.Framework.Core.Common;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Social.Timeline.Models
{
    public class PageInfoModel : ObservableObject
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public bool HasImage { get; set; }
        public bool IsLikedPage { get; set; }
        public bool IsMyPage { get; set; }
        public bool IsTrustPage { get; set; }
        public bool IsDefaultPage { get; set; }
        public int Followers { get; set; }
        public ObservableRangeCollection<string> Trusts { get; set; }
        /// <summary>
        /// Only code inside this assembly can assign this; it is null until a creator id is set.
        /// </summary>
        public int? CreatedById { get; internal set; }
    }
}
