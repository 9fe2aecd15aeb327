/*
 * Turns one MediaAsset into the image models the app sends. Every generator funnels through
 * GetBytesAsync, which takes the asset's in-memory bytes, else the file at its path, else its
 * stream. GenerateImageModel pairs the Base64 text with a new GUID file name; the post, message
 * and attachment builders each take the parts they need from that tuple, while the upload builder
 * uses only the Base64 text.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Builds the image a post, a message, an attachment or an upload sends from one picked media
    /// asset: its Base64 content and a file name (a GIF keeps its kind, anything else is sent as a
    /// JPEG).
    /// </summary>
    public class ImageModelTransformService : IImageModelTransformService
    {
        private readonly IImageConverterService _imageConverterService;

        public ImageModelTransformService(IImageConverterService imageConverterService)
        {
            _imageConverterService = imageConverterService;
        }

        /// <summary>
        /// No file name is produced here; the result is null when no bytes could be found.
        /// </summary>
        public async Task<string> GenerateBase64Image(MediaAsset mediaAsset)
            => _imageConverterService.ConvertByteArrayToBase64String(await GetBytesAsync(mediaAsset));

        /// <summary>
        /// The Base64 content, the file name and the bytes, in that order.
        /// </summary>
        public async Task<Tuple<string, string, byte[]>> GenerateImageModel(MediaAsset mediaAsset)
        {
            var bytes = await GetBytesAsync(mediaAsset);
            // Path is preferred over Name whenever Path is non-null. For example, a null
            // ContentType, a null Path and a Name of "a.GIF" give a .gif name, but a Path of
            // "x.png" with a Name of "a.gif" gives .jpg, because Name is then never checked.
            var isGif = mediaAsset?.ContentType == "image/gif" || (mediaAsset?.Path ?? mediaAsset?.Name ?? string.Empty).EndsWith(".gif", StringComparison.OrdinalIgnoreCase);
            var name = isGif ? _imageConverterService.GenerateGifImageName() : _imageConverterService.GenerateJpgImageName();

            // Null bytes still produce a generated name, alongside a null Base64 string and null
            // bytes.
            return Tuple.Create(_imageConverterService.ConvertByteArrayToBase64String(bytes), name, bytes);
        }

        public async Task<PostImage> GeneratePostImage(MediaAsset mediaAsset)
        {
            var (image, name, bytes) = await GenerateImageModel(mediaAsset);
            return new PostImage { ImageFile = image, ImagePath = name, Bytes = bytes };
        }

        public async Task<MessageImage> GenerateMessageImage(MediaAsset mediaAsset)
        {
            var (image, name, _) = await GenerateImageModel(mediaAsset);
            return new MessageImage(image, name);
        }

        public async Task<AttachedImage> GenerateAttachedImage(MediaAsset mediaAsset)
        {
            var (image, name, _) = await GenerateImageModel(mediaAsset);
            return new AttachedImage { Image = image, Filename = name };
        }

        public async Task<ImageDto> GenerateImageForUploadAsync(MediaAsset mediaAsset)
            => new ImageDto { Image = await GenerateBase64Image(mediaAsset) };

        private async Task<byte[]> GetBytesAsync(MediaAsset mediaAsset)
        {
            // Bytes already held in memory win; a null or empty array counts as missing and falls
            // through to the path.
            if (mediaAsset?.Bytes?.Length > 0)
            {
                return mediaAsset.Bytes;
            }

            // The file must exist when this is read; a path that no longer exists falls through to
            // the stream.
            if (!string.IsNullOrWhiteSpace(mediaAsset?.Path) && File.Exists(mediaAsset.Path))
            {
                return _imageConverterService.ConvertFilePathToByteArray(mediaAsset.Path);
            }

            if (mediaAsset?.Stream != null)
            {
                using var memory = new MemoryStream();
                // Copying starts from the stream's current position, and the stream is left open
                // for its owner.
                await mediaAsset.Stream.CopyToAsync(memory);
                return memory.ToArray();
            }

            // A null asset, or one with no usable source, gives null, which the callers pass on as
            // null Base64 content.
            return null;
        }
    }
}
