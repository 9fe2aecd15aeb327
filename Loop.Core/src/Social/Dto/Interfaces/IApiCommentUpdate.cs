/*
 * Carries comment text, the parent post's ID and the images to attach.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IApiCommentUpdate
    {
        string Content { get; set; }
        int ParentPostID { get; set; }
        IEnumerable<AttachedImage> AttachedImages { get; set; }
    }
}
