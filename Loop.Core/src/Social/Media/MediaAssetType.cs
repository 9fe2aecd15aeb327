/*
 * Enumerates the two kinds a single media asset can be: an image or a video.
 */
namespace Loop.Core.Social.Media
{
    public enum MediaAssetType
    {
        Image,
        Video
    }
}
