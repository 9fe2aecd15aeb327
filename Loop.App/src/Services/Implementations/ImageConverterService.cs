using System;
using System.IO;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// Reads picked image files into bytes or Base64 text and names new image files.
    /// </summary>
    public class ImageConverterService : IImageConverterService
    {
        public byte[] ConvertFilePathToByteArray(string path) => File.ReadAllBytes(path);

        public string ConvertByteArrayToBase64String(byte[] bytes) => bytes == null ? null : Convert.ToBase64String(bytes);

        public string GenerateJpgImageName() => $"{Guid.NewGuid()}.jpg";

        public string GenerateGifImageName() => $"{Guid.NewGuid()}.gif";
    }
}
