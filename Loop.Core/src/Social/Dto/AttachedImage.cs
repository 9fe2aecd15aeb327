/*
 * An image to attach, given as a file name and an image string.
 */
using Loop.Core.Social.Dto.Interfaces;

namespace Loop.Core.Social.Dto
{
    public class AttachedImage : IAttachedImage
    {
        public string Filename { get; set; }
        public string Image { get; set; }
    }
}
