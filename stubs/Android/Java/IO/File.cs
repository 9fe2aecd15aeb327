// Stand-in for Java.IO.File: a path on this machine.
namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path)
        {
            AbsolutePath = path;
        }

        /// <summary>
        /// Kept as given, even when relative; Java resolves it to an absolute path.
        /// </summary>
        public string AbsolutePath { get; }

        public string Path => AbsolutePath;

        public bool Exists() => System.IO.File.Exists(AbsolutePath) || System.IO.Directory.Exists(AbsolutePath);

        public override string ToString() => AbsolutePath;
    }
}
