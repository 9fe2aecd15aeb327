// Stand-in for FFImageLoading.Svg.Forms' SvgCachedImage: a CachedImage whose source is an SVG file;
// it shows its source like an Image.
using FFImageLoading.Forms;

namespace FFImageLoading.Svg.Forms
{
    public class SvgCachedImage : CachedImage
    {
    }
}
