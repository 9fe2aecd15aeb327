using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Loop.Framework.Essentials
{
    /// <summary>
    /// Injectable form of the Xamarin.Essentials Screenshot API.
    /// </summary>
    public interface IScreenshot
    {
        Task<ScreenshotResult> CaptureAsync();
        bool IsCaptureSupported { get; }
    }
}
