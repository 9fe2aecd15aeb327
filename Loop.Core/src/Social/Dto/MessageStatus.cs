/*
 * Delivery state of a message: sent, sending or failed, numbered from 0.
 */
namespace Loop.Core.Social.Dto
{
    public enum MessageStatus
    {
        Sent,
        Sending,
        Failed
    }
}
