using System.Threading.Tasks;
using Xamarin.Forms;

namespace Loop.App.Services
{
    /// <summary>
    /// The platform's image compression: pictures brought down to the upload size, and an image's
    /// size read without decoding it.
    /// </summary>
    public interface IImageCompressionService
    {
        Task<byte[]> ResizeImageToDefaultMaxByteSize(byte[] imageData);

        Task<byte[]> DownSampleImageBytes(byte[] imageData, int width, int height, int quality);

        Task<Size> GetImageSizeAsync(byte[] bytes);
    }
}
