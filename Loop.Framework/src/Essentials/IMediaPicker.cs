/*
 * Picks a photo or video from the device library or captures one with the camera, each returning a
 * FileResult; IsCaptureSupported tells whether the capture calls can be used.
 */
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials MediaPicker API.
    /// </summary>
    public interface IMediaPicker
    {
        Task<FileResult> PickPhotoAsync(MediaPickerOptions options);
        Task<FileResult> CapturePhotoAsync(MediaPickerOptions options);
        Task<FileResult> PickVideoAsync(MediaPickerOptions options);
        Task<FileResult> CaptureVideoAsync(MediaPickerOptions options);
        bool IsCaptureSupported { get; }
    }
}
