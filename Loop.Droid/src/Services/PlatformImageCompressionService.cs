/*
 * Shrinks image byte arrays on Android by repeatedly down-sampling them and re-encoding them as
 * JPEG through FFImageLoading until they fit a size limit. ResizeImageToDefaultMaxByteSize drives
 * a loop over DownSampleImageBytes, lowering the quality and shrinking the bounding box each
 * round. GetImageSizeAsync reads image dimensions separately, without decoding pixels.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Graphics;
using FFImageLoading;
using FFImageLoading.Work;
using Loop.App.Services;
using Xamarin.Forms;

namespace Loop.Droid.Services
{
    public class PlatformImageCompressionService : IImageCompressionService
    {
        const int MaxSizeInKiloBytes = 350;
        const int MaxCompressionQuality = 60;

        public async Task<byte[]> ResizeImageToDefaultMaxByteSize(byte[] imageData)
        {
            // Integer division floors to whole kilobytes. Anything under 359,424 bytes (351 ×
            // 1024) therefore counts as at most 350 KB and is returned untouched.
            var sizeInKiloBytes = imageData.Length / 1024;

            if (sizeInKiloBytes <= MaxSizeInKiloBytes)
            {
                return imageData;
            }
            var compressionQuality = 90;
            var width = 1000;
            var height = 1000;

            // Each pass re-encodes the previous pass's output. Passes run at quality 90, 85, …
            // down to 60 while the box shrinks from 1000 to 700, so there are at most seven. The
            // loop also stops when a pass leaves the kilobyte count unchanged, which includes a
            // failed pass that returned its input.
            do
            {
                // Somewhere in the process the image (for some reason) gets larger and so only resize while it is getting smaller.
                var sizePreDownSample = imageData.Length / 1024;
                imageData = await DownSampleImageBytes(imageData, width, height, compressionQuality);
                var newSizeInKiloBytes = imageData.Length / 1024;

                if (sizePreDownSample == newSizeInKiloBytes || newSizeInKiloBytes <= MaxSizeInKiloBytes || compressionQuality <= MaxCompressionQuality)
                {
                    break;
                }

                compressionQuality -= 5;
                width -= 50;
                height -= 50;

            } while (true) ;

            return imageData;
        }

        public async Task<byte[]> DownSampleImageBytes(byte[] imageData, int width, int height, int quality)
        {
            try
            {
                // The loader reads from a fresh MemoryStream over the input bytes. allowUpscale
                // false keeps images smaller than the box from being enlarged, and the output is
                // JPEG at the given quality.
                var stream = await ImageService.Instance.LoadStream(cancellationToken => Task.FromResult((Stream)new MemoryStream(imageData)))
                    .DownSample(width: width, height: height, allowUpscale: false).AsJPGStreamAsync(quality);

                await using (var memoryStream = new MemoryStream())
                {
                    await stream.CopyToAsync(memoryStream);
                    return memoryStream.ToArray();
                }
            }
            catch (Exception)
            {
            }
            // Any failure falls back to returning the input bytes unchanged.
            return imageData;
        }

        public async Task<Size> GetImageSizeAsync(byte[] bytes)
        {
            var options = new BitmapFactory.Options
            {
                InJustDecodeBounds = true,  // this makes the variable be null in return from DecodeByteArrayAsync
            };

            // The returned bitmap is discarded; only the pixel bounds written into options are
            // used.
            await BitmapFactory.DecodeByteArrayAsync(bytes, 0, bytes.Length, options);

            return new Size(options.OutWidth, options.OutHeight);
        }
    }
}
