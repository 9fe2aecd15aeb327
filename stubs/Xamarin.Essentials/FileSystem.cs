// Stand-in for Xamarin.Essentials (the device API): the app's folders under the app-data folder,
// its packaged files in "package" there, and files handed over by pickers.
using System.IO;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class FileSystem
    {
        public static string AppDataDirectory => AppData.Ensure(Path.Combine(AppData.Root, "files"));

        public static string CacheDirectory => AppData.Ensure(Path.Combine(AppData.Root, "cache"));

        public static Task<Stream> OpenAppPackageFileAsync(string filename)
        {
            var path = Path.Combine(AppData.Root, "package", filename);
            return Task.FromResult<Stream>(File.OpenRead(path));
        }
    }

    public class FileBase
    {
        public FileBase(string fullPath)
        {
            FullPath = fullPath;
            FileName = Path.GetFileName(fullPath);
        }

        public string FullPath { get; }

        public string FileName { get; }

        /// <summary>
        /// ContentType stays null unless it is set, whereas Xamarin.Essentials works out a content
        /// type from the file's extension when none is set.
        /// </summary>
        public string ContentType { get; set; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath) : base(fullPath)
        {
        }
    }

    public class OpenFileRequest
    {
        public string Title { get; set; }

        public FileBase File { get; set; }
    }
}
