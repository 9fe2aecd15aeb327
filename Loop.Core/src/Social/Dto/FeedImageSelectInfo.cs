using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Which image of which post is showing in the feed.
    /// </summary>
    [Preserve]
    public class FeedImageSelectInfo
    {
        /// <summary>
        /// The currently selected image position
        /// </summary>
        public int Position { get; set; }
        /// <summary>
        /// The ID of the current post
        /// </summary>
        public int PostId { get; set; }
    }
}
