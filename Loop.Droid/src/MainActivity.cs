using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Loop.App;
using Loop.App.Services;
using Loop.Droid.Services;
using Loop.Droid.Services.PushNotifications;
using Microsoft.Extensions.DependencyInjection;
using Xamarin.Forms.Platform.Android;

namespace Loop.Droid
{
    /// <summary>
    /// Hosts the Forms app: initialises the libraries the parts use and loads the app that Startup
    /// builds, with the push notification the launching intent carries (from SplashActivity). It
    /// takes the link of a verification email (its /verify-email path on the sign-in domain, whose
    /// host is a setting), which Forms hands to the app as an app link.
    /// </summary>
    [Activity(Label = "Loop",
              Icon = "@mipmap/icon",
              Theme = "@style/MainTheme",
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.UiMode | ConfigChanges.ScreenLayout | ConfigChanges.SmallestScreenSize,
              ScreenOrientation = ScreenOrientation.Portrait,
              Exported = true)]
    [IntentFilter(new[] { Intent.ActionView },
                  Categories = new[] { Intent.CategoryDefault, Intent.CategoryBrowsable },
                  DataSchemes = new[] { "http", "https" },
                  DataHost = "*",
                  DataPathPrefix = "/verify-email")]
    public class MainActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            Rg.Plugins.Popup.Popup.Init(this);
            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(true);
            Xamarin.CommunityToolkit.Helpers.XCT.Init();
            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            var pushNotification = PushNotificationExtensions.ExtractPushNotification(Intent);
            LoadApplication(Startup.Init(new AndroidServiceInitializer().ConfigureServices, pushNotification));

            if (App.App.ServiceProvider.GetService<IPlatformWindowManager>() is PlatformWindowManager windowManager)
            {
                windowManager.Window = Window;
            }
        }

        public override void OnBackPressed() => Rg.Plugins.Popup.Popup.SendBackPressed(base.OnBackPressed);
    }
}
