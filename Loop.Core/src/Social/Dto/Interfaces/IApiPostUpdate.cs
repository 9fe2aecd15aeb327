/*
 * Carries post text, the target timeline owner's ID and the images to attach.
 */
using System.Collections.Generic;

namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IApiPostUpdate
    {
        string Content { get; set; }
        int TimelineOwnerID { get; set; }
        IEnumerable<AttachedImage> AttachedImages { get; set; }
    }
}
