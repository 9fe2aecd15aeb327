namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// File is explicitly 2 and value 1 is never used, so these values must match the remote side
    /// rather than follow on from Image.
    /// </summary>
    public enum InstantMessageAttachmentType
    {
        Image,
        File = 2,
        Survey
    }
}
