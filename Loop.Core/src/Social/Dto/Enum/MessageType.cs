/*
 * Splits messages into sent and received, each as text or image, numbered from 0.
 */
namespace Loop.Core.Social.Dto.Enum
{
    public enum MessageType
    {
        SentText,
        SentImage,
        ReceivedText,
        ReceivedImage
    }
}
