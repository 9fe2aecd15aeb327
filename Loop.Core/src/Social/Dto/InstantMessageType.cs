namespace Loop.Core.Social.Dto
{
    /// <summary>
    /// Implicit values 0 to 2 fix the message kind, so existing members must not be reordered.
    /// </summary>
    public enum InstantMessageType
    {
       TextMessage,
       ImageMessage,
       FileMessage
    }
}
