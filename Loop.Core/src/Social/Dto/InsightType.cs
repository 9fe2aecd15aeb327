namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Selects whether insights are for a group or a page.
    /// </summary>
    public enum InsightType
    {
        Group,
        Page,
    }
}
