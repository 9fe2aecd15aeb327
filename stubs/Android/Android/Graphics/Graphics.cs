// Stand-in for Android.Graphics: geometry, paint, colour filters, typefaces and the canvas that
// draws into a bitmap.
namespace Android.Graphics
{
    public enum TypefaceStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldItalic = 3,
    }

    public class Rect : Java.Lang.Object
    {
        public Rect(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public int Left { get; }

        public int Top { get; }

        public int Right { get; }

        public int Bottom { get; }
    }

    public class RectF : Java.Lang.Object
    {
    }

    public class Paint : Java.Lang.Object
    {
        public Color Color { get; set; }
    }

    public class ColorFilter : Java.Lang.Object
    {
    }

    public class ColorMatrix : Java.Lang.Object
    {
        public ColorMatrix(float[] src)
        {
            Values = src;
        }

        public float[] Values { get; }
    }

    public class ColorMatrixColorFilter : ColorFilter
    {
        public ColorMatrixColorFilter(ColorMatrix matrix)
        {
            Matrix = matrix;
        }

        public ColorMatrix Matrix { get; }
    }

    public class Typeface : Java.Lang.Object
    {
        private Typeface(TypefaceStyle style)
        {
            Style = style;
        }

        public static Typeface Default { get; } = new Typeface(TypefaceStyle.Normal);

        public static Typeface DefaultBold { get; } = new Typeface(TypefaceStyle.Bold);

        public TypefaceStyle Style { get; }
    }

    public class Canvas : Java.Lang.Object
    {
        private readonly Bitmap _bitmap;

        public Canvas(Bitmap bitmap)
        {
            _bitmap = bitmap;
        }

        public int Width => _bitmap.Width;

        public int Height => _bitmap.Height;

        /// <summary>
        /// This replaces every pixel with the colour; Android's DrawColor blends it over the
        /// existing pixels (source-over), which differs for colours that are not opaque.
        /// </summary>
        public void DrawColor(Color color) => _bitmap.EraseColor(color);
    }
}
