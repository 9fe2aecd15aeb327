namespace Loop.Core.Social.Dto.Enum
{
    /// <summary>
    /// Values are powers of two so several statuses can be combined into one bitmask filter.
    /// </summary>
    public enum ConnectionStatus
    {
        Requested = 1,
        Approved = 2,
        Pending = 4,
        Rejected = 8,
        Suggested = 16,
        Blocked = 32,
        // The names the app's lists use for the same statuses.
        Connected = Approved,
        Invited = Pending
    }
}
