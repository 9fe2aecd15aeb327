/*
 * Enumerates the three media filters a query can ask for: images only, videos only, or both.
 */
namespace Loop.Core.Social.Media
{
    public enum MediaAssetQueryType
    {
        Images,
        Videos,
        ImagesAndVideos
    }
}
