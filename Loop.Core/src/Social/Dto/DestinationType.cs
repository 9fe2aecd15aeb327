/*
 * Names two image destinations, avatar and original, implicitly numbered 0 and 1.
 */
namespace Loop.Core.Social.Dto
{
    public enum DestinationType
    {
        Avatar,
        Original
    }
}
