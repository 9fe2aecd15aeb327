namespace Loop.Core.Social.Dto.Enum
{
    /// <summary>
    /// Defines the origin of a record, groupUser or profileInfo.
    /// </summary>
    /// <remarks>
    /// To add support for new origin types simply add a new name to 
    /// the enumerator.
    /// </remarks>
    [System.Flags]
    public enum OriginType
    {
        /// <summary>
        /// Manual is 0, so a flags test for Manual is always true; test for HrSync and read its
        /// absence as manual.
        /// </summary>
        Manual = 0x0,
        HrSync = 0x1,
    }
}
