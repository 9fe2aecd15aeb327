/*
 * A single page post with its page summary, its comment batch and whether the viewer owns the
 * page.
 */
namespace Loop.Core.Social.Dto
{
    public class UserPagePostDetailsDto
    {
        public UserPagePostDto UserPagePostDto { get; set; }
        public UserPageSummary PageSummaryDto { get; set; }
        public UserPagePostCommentCollectionDto UserPagePostCommentCollectionDto { get; set; }
        public bool IsMyPage { get; set; }
    }
}
