/*
 * Checks MediaService's gallery listing against PNG files written into a Pictures folder under the
 * app-data directory. The newest file is listed first, paging follows skip and take, and each
 * asset gets a preview file on disk. A refused gallery permission gives an empty list.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Loop.App.Services;
using Loop.Droid.Services;
using SkiaSharp;
using Xamarin.Essentials;
using Xunit;

namespace Loop.Tests.Droid
{
    public class MediaServiceTests
    {
        /// <summary>
        /// Only the gallery answer can be set here; camera and notification requests are always
        /// refused.
        /// </summary>
        private sealed class Permissions : IPermissionService
        {
            public bool Gallery { get; set; }

            public Task<bool> RequestCameraPermissionAsync() => Task.FromResult(false);

            public Task<bool> RequestGalleryPermissionAsync() => Task.FromResult(Gallery);

            public Task<bool> RequestNotificationPermissionAsync() => Task.FromResult(false);
        }

        [Fact]
        public async Task Gallery_images_are_listed_newest_first_a_page_at_a_time_with_thumbnails()
        {
            var pictures = Path.Combine(FileSystem.AppDataDirectory, "Pictures");
            // The folder is emptied first, so files left by an earlier run in the same folder do
            // not join the listing.
            if (Directory.Exists(pictures))
            {
                Directory.Delete(pictures, true);
            }
            Directory.CreateDirectory(pictures);
            WritePng(Path.Combine(pictures, "older.png"), DateTime.UtcNow.AddHours(-2));
            WritePng(Path.Combine(pictures, "newer.png"), DateTime.UtcNow.AddHours(-1));

            var service = new MediaService(new Permissions { Gallery = true });
            var firstPage = await service.ProvideImagesAsync(0, 1);
            var all = await service.ProvideImagesAsync(0, 10);

            Assert.Equal(new[] { "newer.png" }, firstPage.Select(a => a.Name));
            Assert.Equal(new[] { "newer.png", "older.png" }, all.Select(a => a.Name));
            Assert.All(all, asset => Assert.True(File.Exists(asset.PreviewPath)));
            Assert.True(service.CanLoadMore);
            Assert.Empty(await new MediaService(new Permissions { Gallery = false }).ProvideImagesAsync(0, 10));
        }

        private static void WritePng(string path, DateTime written)
        {
            using (var bitmap = new SKBitmap(300, 200))
            using (var data = bitmap.Encode(SKEncodedImageFormat.Png, 100))
            using (var file = File.Create(path))
            {
                data.SaveTo(file);
            }
            // The write time is set after the using block has closed the file, so the closing
            // write cannot move it. The two times, one and two hours back, give the expected
            // newest-first order.
            File.SetLastWriteTimeUtc(path, written);
        }
    }
}
