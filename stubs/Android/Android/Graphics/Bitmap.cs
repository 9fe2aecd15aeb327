// Stand-in for Android.Graphics.Bitmap and BitmapFactory: images in memory, decoded from and
// encoded to files and streams.
using System.IO;
using System.Threading.Tasks;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        private Bitmap(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public enum Config
        {
            Argb8888,
            Rgb565,
        }

        public enum CompressFormat
        {
            Jpeg,
            Png,
            Webp,
        }

        public int Width { get; }

        public int Height { get; }

        public Color? Fill { get; private set; }

        public static Bitmap CreateBitmap(int width, int height, Config config) => new Bitmap(width, height);

        public void EraseColor(Color color) => Fill = color;

        internal static Bitmap Sized(int width, int height) => new Bitmap(width, height);
    }
}
