// The stand-in's device storage: the app's private folders live under the same app-data folder
// that the Xamarin.Essentials stand-in uses, so one setting moves all of them.
using System.IO;

namespace Android.Content
{
    internal static class AppFolders
    {
        public static string Files => Xamarin.Essentials.FileSystem.AppDataDirectory;

        public static string Cache => Xamarin.Essentials.FileSystem.CacheDirectory;

        /// <summary>The device's shared pictures (the gallery that the media store lists).</summary>
        public static string Pictures => Ensure(Path.Combine(Files, "Pictures"));

        private static string Ensure(string path)
        {
            Directory.CreateDirectory(path);
            return path;
        }
    }
}
