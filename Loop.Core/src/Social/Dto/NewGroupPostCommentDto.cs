/*
 * A new comment on a group post: the body text plus any attached images.
 */
using System.Collections.Generic;
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class NewGroupPostCommentDto
    {
        public string BodyText { get; set; }
        public IEnumerable<PostImage> Images { get; set; }
    }
}
