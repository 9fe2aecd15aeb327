using System;

namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Attachment Type.
    /// </summary>
    public enum AttachmentType
    {
        /// <summary>
        /// Image is 0 and File is 1 here, while InstantMessageAttachmentType sets File to 2, so the
        /// two enums cannot be cast into each other.
        /// </summary>
        Image,
        File
    }
}
