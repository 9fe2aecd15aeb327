/*
 * Exposes the static Xamarin.Essentials Screenshot through the framework IScreenshot interface.
 * CaptureAsync forwards the capture, and IsCaptureSupported reports the library's flag so callers
 * can test support first.
 */
using Xamarin.Essentials;
using IEssentialsScreenshot = Loop.Framework.Essentials.IScreenshot;
using Screenshot = Xamarin.Essentials.Screenshot;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class ScreenshotImplementation : IEssentialsScreenshot
    {
        [Preserve(Conditional = true)]
        public ScreenshotImplementation() { }

        Task<ScreenshotResult> IEssentialsScreenshot.CaptureAsync()
            => Screenshot.CaptureAsync();
        bool IEssentialsScreenshot.IsCaptureSupported => Screenshot.IsCaptureSupported;
    }
}
