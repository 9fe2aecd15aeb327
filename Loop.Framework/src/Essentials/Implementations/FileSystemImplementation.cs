/*
 * Presents the static Xamarin.Essentials FileSystem as an IFileSystem instance. The stream opener
 * and both directory properties are read from the static class on each access, and nothing is
 * cached here.
 */
using System.IO;
using Xamarin.Essentials;
using FileSystem = Xamarin.Essentials.FileSystem;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Loop.Framework.Essentials.Implementations
{
    public class FileSystemImplementation : IFileSystem
    {
        [Preserve(Conditional = true)]
        public FileSystemImplementation() { }

        Task<Stream> IFileSystem.OpenAppPackageFileAsync(string filename)
             => FileSystem.OpenAppPackageFileAsync(filename);
        string IFileSystem.CacheDirectory => FileSystem.CacheDirectory;
        string IFileSystem.AppDataDirectory => FileSystem.AppDataDirectory;
    }
}
