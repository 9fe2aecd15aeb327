using System.Threading.Tasks;
using Loop.Core.Social.Media;

namespace Loop.App.Services
{
    /// <summary>
    /// Takes a photo with the device's camera.
    /// </summary>
    public interface ICameraService
    {
        Task<CaptureMediaAsset> CapturePhotoAsync();
    }
}
