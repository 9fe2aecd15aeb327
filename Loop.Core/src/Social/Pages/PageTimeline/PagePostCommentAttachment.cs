/*
 * Describes one attachment on a page post comment by its URL, its name and its AttachmentType.
 */
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Pages.PageTimeline
{
    public class PagePostCommentAttachment
    {
        public string Url { get; set; }

        public string Name { get; set; }

        public AttachmentType Type { get; set; }
    }
}
