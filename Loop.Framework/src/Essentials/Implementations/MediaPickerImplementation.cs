/*
 * Exposes the static Xamarin.Essentials MediaPicker through the framework's own IMediaPicker,
 * which the alias pins to the framework namespace even though Xamarin.Essentials is also imported.
 * Picking and capturing photos or video each forward their options unchanged.
 */
using Xamarin.Essentials;
using IEssentialsMediaPicker = Loop.Framework.Essentials.IMediaPicker;
using MediaPicker = Xamarin.Essentials.MediaPicker;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class MediaPickerImplementation : IEssentialsMediaPicker
    {
        [Preserve(Conditional = true)]
        public MediaPickerImplementation() { }

        Task<FileResult> IEssentialsMediaPicker.PickPhotoAsync(MediaPickerOptions options)
            => MediaPicker.PickPhotoAsync(options);
        Task<FileResult> IEssentialsMediaPicker.CapturePhotoAsync(MediaPickerOptions options)
            => MediaPicker.CapturePhotoAsync(options);
        Task<FileResult> IEssentialsMediaPicker.PickVideoAsync(MediaPickerOptions options)
            => MediaPicker.PickVideoAsync(options);
        Task<FileResult> IEssentialsMediaPicker.CaptureVideoAsync(MediaPickerOptions options)
            => MediaPicker.CaptureVideoAsync(options);

        /// <summary>
        /// Read live from the library on each access and not cached.
        /// </summary>
        bool IEssentialsMediaPicker.IsCaptureSupported => MediaPicker.IsCaptureSupported;
    }
}
