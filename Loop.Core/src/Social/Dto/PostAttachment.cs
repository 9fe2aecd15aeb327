/*
 * An attachment on a post or comment: URL, display name and attachment type.
 */
namespace Loop.Core.Social.Dto
{
    public class PostAttachment
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public AttachmentType Type { get; set; }
    }
}
