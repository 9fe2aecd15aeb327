using Xamarin.Essentials;

namespace Loop.App.Services.Implementations
{
    /// <summary>
    /// The running app's version and platform, read once when the app starts.
    /// </summary>
    public class ApplicationContext : IApplicationContext
    {
        public string AppVersion { get; private set; }

        public string Platform { get; private set; }

        public void Initialize()
        {
            AppVersion = VersionTracking.CurrentVersion;
            Platform = DeviceInfo.Platform.ToString();
        }
    }
}
