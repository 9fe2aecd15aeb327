/*
 * Declares asynchronous conversions of one MediaAsset into several image shapes: a Base64 string,
 * a string-string-bytes tuple, post, message and attached image types, and an upload DTO.
 */
using System;
using System.Threading.Tasks;
using Loop.Core.Social.Dto;
using Loop.Core.Social.Media;

namespace Loop.App.Services
{
    public interface IImageModelTransformService
    {
        Task<string> GenerateBase64Image(MediaAsset mediaAsset);
        /// <summary>
        /// The tuple's fields have no names, so callers must read Item1, Item2 and Item3 by
        /// position: two strings, then the byte array.
        /// </summary>
        Task<Tuple<string, string, byte[]>> GenerateImageModel(MediaAsset mediaAsset);
        Task<PostImage> GeneratePostImage(MediaAsset mediaAsset);
        Task<MessageImage> GenerateMessageImage(MediaAsset mediaAsset);
        Task<AttachedImage> GenerateAttachedImage(MediaAsset mediaAsset);
        Task<ImageDto> GenerateImageForUploadAsync(MediaAsset mediaAsset);
    }
}
