/*
 * An image string with its SourceType origin and a rectangle given by X, Y, Width and Height.
 */
using Loop.Core.Utility;

namespace Loop.Core.Social.Dto
{
    [Preserve]
    public class ImageDto
    {
        public string Image { get; set; }
        public SourceType OriginType { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
