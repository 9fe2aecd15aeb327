namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Sort order for files and images.
    /// </summary>
    public enum PostedAttachmentSortOrder
    {
        /// <summary>
        /// Desc is 0 and so is the default value.
        /// </summary>
        Desc,
        Asc,
    }
}
