// Stand-in for the Android half of Xamarin.Essentials' Platform (it needs the Android types, so it
// lives with them): Init hands Essentials the activity, and CurrentActivity follows the activity
// on top as activities start and finish.
using Android.App;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        private static bool initialized;

        /// <summary>The activity on top, once Init has been called (null before, as on a device).</summary>
        public static Activity CurrentActivity => initialized ? ActivityHost.Top : null;

        public static global::Android.Content.Context AppContext => Application.Context;

        public static void Init(Activity activity, Bundle bundle) => initialized = true;
    }
}
