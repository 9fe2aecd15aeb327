// Stand-in for Android.Content.PM: the installed package's info and launcher icon, and the
// manifest enums that activity attributes use.
using System;
using Android.Graphics.Drawables;

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 0x80,
        ScreenSize = 0x400,
        UiMode = 0x200,
        ScreenLayout = 0x100,
        SmallestScreenSize = 0x800,
        Keyboard = 0x10,
        KeyboardHidden = 0x20,
        Locale = 0x4,
        Density = 0x1000,
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Landscape = 0,
        Portrait = 1,
    }

    public enum LaunchMode
    {
        Multiple = 0,
        SingleTop = 1,
        SingleTask = 2,
        SingleInstance = 3,
    }

    public enum Permission
    {
        Denied = -1,
        Granted = 0,
    }

    public class ApplicationInfo : Java.Lang.Object
    {
        public string PackageName { get; set; }

        public string Name { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public ApplicationInfo GetApplicationInfo(string packageName, int flags) => new ApplicationInfo { PackageName = packageName, Name = "Loop" };

        /// <summary>The launcher icon: the art is not here, so it is a blank 192 px square.</summary>
        public Drawable GetApplicationIcon(ApplicationInfo info) => new ColorDrawable(Android.Graphics.Color.Transparent) { IntrinsicWidth = 192, IntrinsicHeight = 192 };
    }
}
