// Stand-in for FFImageLoading.Transformations' CircleTransformation: crops an image to a circle,
// with an optional border of BorderSize in BorderHexColor. Held by a CachedImage's Transformations.
using FFImageLoading.Work;

namespace FFImageLoading.Transformations
{
    public class CircleTransformation : ITransformation
    {
        public CircleTransformation()
        {
        }

        public CircleTransformation(double borderSize, string borderHexColor)
        {
            BorderSize = borderSize;
            BorderHexColor = borderHexColor;
        }

        public double BorderSize { get; }

        public string BorderHexColor { get; }
    }
}
