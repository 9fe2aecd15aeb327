/*
 * Pairs a post id with the single image to attach to that post.
 */
namespace Loop.Core.Social.Dto
{
    public class AddAttachmentToPostDto
    {
        public int PostId { get; set; }
        public AttachedImage AttachedImage { get; set; }
    }
}
