// Stand-in for FFImageLoading's TaskParameter: one image load (from a stream) with its options,
// decoded, downsampled and re-encoded with SkiaSharp when its result is asked for.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using SkiaSharp;

namespace FFImageLoading.Work
{
    public class TaskParameter
    {
        private readonly Func<CancellationToken, Task<Stream>> _stream;
        private int _downSampleWidth;
        private int _downSampleHeight;
        private bool _allowUpscale;

        internal TaskParameter(Func<CancellationToken, Task<Stream>> stream)
        {
            _stream = stream;
        }

        /// <summary>
        /// Fits the image within width x height, keeping its proportions; a size of 0 leaves that
        /// side free. Smaller images keep their size unless allowUpscale is true.
        /// </summary>
        public TaskParameter DownSample(int width = 0, int height = 0, bool? allowUpscale = null)
        {
            _downSampleWidth = width;
            _downSampleHeight = height;
            _allowUpscale = allowUpscale ?? false;
            return this;
        }

        /// <summary>
        /// The loaded image, downsampled as asked, as a JPEG of the given quality (0 to 100).
        /// </summary>
        public async Task<Stream> AsJPGStreamAsync(int quality = 90)
        {
            using var source = await _stream(CancellationToken.None).ConfigureAwait(false);
            using var bitmap = SKBitmap.Decode(source) ?? throw new InvalidDataException("The stream holds no image that can be decoded.");
            using var scaled = Scale(bitmap);
            using var image = SKImage.FromBitmap(scaled ?? bitmap);
            using var data = image.Encode(SKEncodedImageFormat.Jpeg, quality);
            return new MemoryStream(data.ToArray());
        }

        private SKBitmap Scale(SKBitmap bitmap)
        {
            var scaleX = _downSampleWidth > 0 ? (double)_downSampleWidth / bitmap.Width : double.MaxValue;
            var scaleY = _downSampleHeight > 0 ? (double)_downSampleHeight / bitmap.Height : double.MaxValue;
            var scale = Math.Min(scaleX, scaleY);
            if (scale == double.MaxValue || scale == 1d || (scale > 1d && !_allowUpscale))
            {
                return null;
            }

            var width = Math.Max(1, (int)Math.Round(bitmap.Width * scale));
            var height = Math.Max(1, (int)Math.Round(bitmap.Height * scale));
            return bitmap.Resize(new SKImageInfo(width, height), new SKSamplingOptions(SKFilterMode.Linear, SKMipmapMode.Linear));
        }
    }
}
