// Stand-in for Android.Content.ContentResolver and ContentUris: the media store's content (see
// MediaStore), opened and queried as the media provider answers.
using System;
using System.IO;
using Android.Database;
using Android.OS;
using Android.Provider;

namespace Android.Content
{
    public class ContentResolver : Java.Lang.Object
    {
        public const string QueryArgSortColumns = "android:query-arg-sort-columns";
        public const string QueryArgSortDirection = "android:query-arg-sort-direction";
        public const string QueryArgOffset = "android:query-arg-offset";
        public const string QueryArgLimit = "android:query-arg-limit";
        public const int QuerySortDirectionAscending = 0;
        public const int QuerySortDirectionDescending = 1;

        internal static readonly ContentResolver Instance = new ContentResolver();

        internal static string Pictures => AppFolders.Pictures;

        /// <summary>
        /// The uri, the sort columns, the sort direction and the cancellation signal are ignored,
        /// and only the offset and limit apply. Android's media provider also sorts by
        /// QueryArgSortColumns and QueryArgSortDirection.
        /// </summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, Bundle queryArgs, CancellationSignal cancellationSignal)
            => MediaStore.Query(projection, queryArgs?.GetInt(QueryArgOffset) ?? 0, queryArgs?.ContainsKey(QueryArgLimit) == true ? queryArgs.GetInt(QueryArgLimit) : int.MaxValue);

        /// <summary>The sort order may end in "LIMIT take OFFSET skip", as the provider reads it.</summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder)
        {
            var words = (sortOrder ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int After(string word)
            {
                var index = Array.IndexOf(words, word);
                return index >= 0 && index + 1 < words.Length && int.TryParse(words[index + 1], out var value) ? value : -1;
            }
            var limit = After("LIMIT");
            return MediaStore.Query(projection, Math.Max(0, After("OFFSET")), limit < 0 ? int.MaxValue : limit);
        }

        public Stream OpenInputStream(Android.Net.Uri uri) => File.OpenRead(MediaStore.PathOf(uri));

        public Android.Graphics.Bitmap LoadThumbnail(Android.Net.Uri uri, Android.Util.Size size, CancellationSignal signal)
        {
            var options = new Android.Graphics.BitmapFactory.Options { InJustDecodeBounds = true };
            var path = MediaStore.PathOf(uri);
            Android.Graphics.BitmapFactory.DecodeFile(path, options);
            options.InJustDecodeBounds = false;
            options.InSampleSize = Math.Max(1, Math.Min(options.OutWidth / Math.Max(1, size.Width), options.OutHeight / Math.Max(1, size.Height)));
            return Android.Graphics.BitmapFactory.DecodeFile(path, options);
        }
    }

    public static class ContentUris
    {
        public static Android.Net.Uri WithAppendedId(Android.Net.Uri contentUri, long id) => Android.Net.Uri.Parse(contentUri + "/" + id);
    }
}

namespace Android.OS
{
    public class CancellationSignal : Java.Lang.Object
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string _text;

        private Uri(string text) => _text = text;

        public static Uri Parse(string text) => new Uri(text);

        public string LastPathSegment => _text.Substring(_text.LastIndexOf('/') + 1);

        public override string ToString() => _text;
    }
}

namespace Android.Util
{
    public class Size : Java.Lang.Object
    {
        public Size(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }
}
