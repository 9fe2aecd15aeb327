/*
 * Placeholder feed item for an unknown post type; it keeps its ID and type, but RelatesTo never
 * matches.
 */
namespace Loop.Core.Social.Dto
{
    public class UnrecognisedPostDto : IFeedPost
    {
        public int PostId { get; set; }
        public int PostType { get; set; }
        public bool RelatesTo(int postId, int postType) => false;
        public bool IsPublic { get; set; } = true;
    }
}
