// Stand-in for Android.Graphics.Bitmap and BitmapFactory: images in memory (SkiaSharp), decoded
// from bytes and files and encoded to streams.
using System;
using System.IO;
using System.Threading.Tasks;
using SkiaSharp;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(SKBitmap bitmap)
        {
            Image = bitmap;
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

        internal SKBitmap Image { get; }

        public int Width => Image.Width;

        public int Height => Image.Height;

        public static Bitmap CreateBitmap(int width, int height, Config config)
            => new Bitmap(new SKBitmap(width, height, config == Config.Rgb565 ? SKColorType.Rgb565 : SKColorType.Rgba8888, SKAlphaType.Premul));

        public void EraseColor(Color color) => Image.Erase(new SKColor(color.R, color.G, color.B, color.A));

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream)
        {
            var encoded = format switch
            {
                CompressFormat.Png => SKEncodedImageFormat.Png,
                CompressFormat.Webp => SKEncodedImageFormat.Webp,
                _ => SKEncodedImageFormat.Jpeg,
            };
            using var data = Image.Encode(encoded, quality);
            if (data == null)
            {
                return Task.FromResult(false);
            }
            data.SaveTo(stream);
            return Task.FromResult(true);
        }
    }

    public static class BitmapFactory
    {
        public class Options : Java.Lang.Object
        {
            /// <summary>Only the size is read (into OutWidth and OutHeight); no bitmap is returned.</summary>
            public bool InJustDecodeBounds { get; set; }

            /// <summary>Decodes at 1/n of the size in each direction.</summary>
            public int InSampleSize { get; set; }

            public bool InPurgeable { get; set; }

            public int OutWidth { get; set; }

            public int OutHeight { get; set; }

            public string OutMimeType { get; set; }
        }

        public static Task<Bitmap> DecodeByteArrayAsync(byte[] data, int offset, int length, Options options = null)
            => Task.Run(() => Decode(new MemoryStream(data, offset, length, false), options));

        /// <summary>
        /// A missing or unreadable file throws from File.OpenRead here, where Android's DecodeFile
        /// returns null.
        /// </summary>
        public static Bitmap DecodeFile(string pathName, Options options = null) => Decode(File.OpenRead(pathName), options);

        /// <summary>Null when the data is no image this machine decodes, as on Android.</summary>
        internal static Bitmap Decode(Stream stream, Options options)
        {
            using (stream)
            using (var codec = SKCodec.Create(stream))
            {
                // Here, data that no codec reads leaves the Out fields of options as they were;
                // Android sets OutWidth and OutHeight to -1 and OutMimeType to null on such an
                // error.
                if (codec == null)
                {
                    return null;
                }
                if (options != null)
                {
                    options.OutWidth = codec.Info.Width;
                    options.OutHeight = codec.Info.Height;
                    options.OutMimeType = "image/" + codec.EncodedFormat.ToString().ToLowerInvariant();
                    if (options.InJustDecodeBounds)
                    {
                        return null;
                    }
                }
                var bitmap = SKBitmap.Decode(codec);
                // Any sample above 1 divides each side exactly here, so 3 turns 300×200 into
                // 100×66; Android's decoder rounds the value down to a power of two, giving 2 and
                // 150×100.
                var sample = Math.Max(1, options?.InSampleSize ?? 1);
                if (bitmap != null && sample > 1)
                {
                    var scaled = bitmap.Resize(new SKImageInfo(Math.Max(1, bitmap.Width / sample), Math.Max(1, bitmap.Height / sample)), new SKSamplingOptions(SKFilterMode.Linear));
                    bitmap.Dispose();
                    bitmap = scaled;
                }
                if (options != null && bitmap != null)
                {
                    options.OutWidth = bitmap.Width;
                    options.OutHeight = bitmap.Height;
                }
                return bitmap == null ? null : new Bitmap(bitmap);
            }
        }
    }
}
