/*
 * Declares a contract that reads a path string into bytes, turns bytes into a string, and returns
 * generated names for JPG and GIF images.
 */
namespace Loop.App.Services
{
    public interface IImageConverterService
    {
        byte[] ConvertFilePathToByteArray(string path);
        string ConvertByteArrayToBase64String(byte[] bytes);
        string GenerateJpgImageName();
        string GenerateGifImageName();
    }
}
