/*
 * Request to disable or re-enable commenting on a post, with a flag for acting in moderator mode.
 */
namespace Loop.Core.Social.Dto
{
    public class ToggleCommentingDto
    {
        public int PostId { get; set; }
        public int CustomerId { get; set; }
        public bool Disable { get; set; }
        public bool ModeratorMode { get; set; }
    }
}
