// Stand-in for Firebase's app and Analytics on the device: events are printed as they would be
// sent, once the app is initialised and collection is enabled.
using System;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Firebase
{
    public class FirebaseApp : Java.Lang.Object
    {
        public static FirebaseApp Instance { get; private set; }

        public static FirebaseApp InitializeApp(Context context) => Instance ??= new FirebaseApp();
    }
}

namespace Firebase.Analytics
{
    public class FirebaseAnalytics : Java.Lang.Object
    {
        private static readonly FirebaseAnalytics instance = new FirebaseAnalytics();
        private bool _enabled;

        public static FirebaseAnalytics GetInstance(Context context) => instance;

        public void SetAnalyticsCollectionEnabled(bool enabled) => _enabled = enabled;

        public void LogEvent(string name, Bundle parameters)
        {
            if (_enabled && FirebaseApp.Instance != null)
            {
                var values = parameters == null ? string.Empty : string.Join(", ", parameters.KeySet().Select(k => $"{k}={parameters.Get(k)}"));
                Console.WriteLine($"[firebase analytics] {name} {{{values}}}");
            }
        }
    }
}
