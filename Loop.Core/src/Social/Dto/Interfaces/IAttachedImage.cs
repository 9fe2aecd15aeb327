/*
 * An image attachment as a file name plus an Image string.
 */
namespace Loop.Core.Social.Dto.Interfaces
{
    public interface IAttachedImage
    {
        string Filename { get; set; }
        string Image { get; set; }
    }
}
