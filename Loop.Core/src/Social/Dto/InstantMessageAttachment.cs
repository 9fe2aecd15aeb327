/*
 * An attachment on a chat message: URL, name, type, file extension and accompanying text.
 */
using Loop.Core.Utility;
using System;

namespace Loop.Core.Social.Dto
{
    [Preserve(AllMembers = true)]
    public class InstantMessageAttachment
    {
        public string Url { get; set; }
        public string Name { get; set; }

        public InstantMessageAttachmentType Type { get; set; }

        public string Extension { get; set; }
        public string Text { get; set; }
    }
}
