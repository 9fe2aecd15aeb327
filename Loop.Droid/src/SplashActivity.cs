/*
 * Launcher activity shown with the splash theme. It immediately starts MainActivity, carrying over
 * any extras from the launching intent, and then finishes itself; NoHistory keeps it off the back
 * stack.
 */
using Android.App;
using Android.OS;
using Android.Content;

namespace Loop.Droid
{
    [Activity(Label = "Loop",
              Icon = "@mipmap/icon",
              Theme = "@style/Splash",
              MainLauncher = true,
              ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize,
              ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait,
              NoHistory = true,
              LaunchMode = Android.Content.PM.LaunchMode.SingleTop)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            var intent = new Intent(this, typeof(MainActivity));
            // Extras are forwarded only when present, so data delivered with the launch reaches
            // MainActivity.
            if (Intent != null && Intent.Extras != null)
            {
                intent.PutExtras(Intent.Extras);
            }
            StartActivity(intent);
            Finish();
        }
    }
}
