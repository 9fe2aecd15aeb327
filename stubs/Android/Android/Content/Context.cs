// Stand-in for Android.Content.Context: the app's access to system services, its package, its
// folders and to starting activities. Every context of the process shares the one app's state.
using System;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string InputMethodService = "input_method";
        public const string WindowService = "window";

        public virtual Context ApplicationContext => Application.Context;

        public virtual string PackageName => "com.loop.app";

        public virtual ApplicationInfo ApplicationInfo => PackageManager.GetApplicationInfo(PackageName, 0);

        public virtual PackageManager PackageManager => PackageManager.Instance;

        public virtual ContentResolver ContentResolver => ContentResolver.Instance;

        public virtual Resources Resources => Resources.System;

        public virtual Java.IO.File FilesDir => new Java.IO.File(AppFolders.Files);

        public virtual Java.IO.File CacheDir => new Java.IO.File(AppFolders.Cache);

        public virtual Java.Lang.Object GetSystemService(string name) => SystemServices.Get(name);

        /// <summary>Starts an activity as Android would: the activity host creates it and runs its lifecycle.</summary>
        public virtual void StartActivity(Intent intent) => ActivityHost.Start(intent, this);

        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));
    }

    public class ContextWrapper : Context
    {
    }
}
