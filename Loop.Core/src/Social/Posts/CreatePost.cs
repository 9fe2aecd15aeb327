/*
 * Holds the input for creating a post on a timeline: text, optional link preview, and two
 * separately typed image lists.
 */
using System.Collections.Generic;
using Loop.Core.Social.Dto;

namespace Loop.Core.Social.Posts
{
    public class CreatePost
    {
        public int TimelineId { get; set; }
        public string? Text { get; set; }
        public bool DisplayPreview { get; set; }
        public string? PreviewUrl { get; set; }
        public List<PostImage?>? PostImages { get; set; }
        public List<AttachedImage?>? AttachedImages { get; set; }
    }
}
