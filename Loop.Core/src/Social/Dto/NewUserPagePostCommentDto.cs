/*
 * Request payload for a new page post comment, holding body text and images.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class NewUserPagePostCommentDto
    {
        public string BodyText { get; set; }

        public IEnumerable<PostImage> Images { get; set; }
    }
}
