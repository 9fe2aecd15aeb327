/*
 * Payload for a timeline post. It holds the text, the ID of the timeline owner, any attached
 * images, and a DisplayUrl with a DisplayPreview flag.
 */
using Loop.Core.Social.Dto.Interfaces;
using Loop.Core.Utility;
using System.Collections.Generic;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class ApiPostUpdate : IApiPostUpdate
    {
        public string Content { get; set; }
        public int TimelineOwnerID { get; set; }

        public IEnumerable<AttachedImage> AttachedImages { get; set; }

        public string DisplayUrl { get; set; }
        public bool DisplayPreview { get; set; }
    }
}
