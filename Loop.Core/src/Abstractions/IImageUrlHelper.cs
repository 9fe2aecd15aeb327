/*
 * Builds social image URLs from either a string or an integer image reference.
 */
namespace Loop.Core.Abstractions
{
    public interface IImageUrlHelper
    {
        string GetSocialImageUrl(string imageReference);

        string GetSocialImageUrl(int imageReference);
    }
}
