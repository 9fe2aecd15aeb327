/*
 * Request payload for a new page post, with body, images and a link URL whose preview display is
 * controlled by a flag.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    public class NewUserPagePostDto
    {
        public string Body { get; set; }
        public IEnumerable<PostImage> Images { get; set; }
        public string DisplayUrl { get; set; }
        public bool DisplayPreview { get; set; }
    }
}
