// Stand-in for Android.Provider.MediaStore: the device's gallery is the image files in its
// Pictures folder (AppFolders.Pictures, under the app-data folder), newest first.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Database;

namespace Android.Provider
{
    public enum MediaType
    {
        None = 0,
        Image = 1,
        Audio = 2,
        Video = 3,
    }

    public enum ThumbnailKind
    {
        MiniKind = 1,
        FullScreenKind = 2,
        MicroKind = 3,
    }

    public static class BaseColumns
    {
        public const string Id = "_id";
        public const string Data = "_data";
    }

    public static class IOpenableColumns
    {
        public const string Size = "_size";
        public const string DisplayName = "_display_name";
    }

    public static class MediaStore
    {
        private static readonly string[] imageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".webp", ".bmp", ".heic" };
        private static readonly List<string> ids = new List<string>();

        public static class MediaColumns
        {
            public const string Id = BaseColumns.Id;
            public const string Data = BaseColumns.Data;
            public const string Size = "_size";
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
            public const string DateAdded = "date_added";
            public const string DateModified = "date_modified";
        }

        public static class IMediaColumns
        {
            public const string DateAdded = MediaColumns.DateAdded;
        }

        public static class Images
        {
            public static class Media
            {
                public static Android.Net.Uri ExternalContentUri { get; } = Android.Net.Uri.Parse("content://media/external/images/media");
            }

            public static class Thumbnails
            {
                /// <summary>
                /// The kind is ignored here: the whole file is decoded, at full size unless options
                /// sets a sample size; on Android the kind chooses a smaller, fixed thumbnail size.
                /// </summary>
                public static Android.Graphics.Bitmap GetThumbnail(ContentResolver resolver, long id, ThumbnailKind kind, Android.Graphics.BitmapFactory.Options options)
                    => Android.Graphics.BitmapFactory.DecodeFile(PathOf(id), options);
            }
        }

        public static class Files
        {
            public static Android.Net.Uri GetContentUri(string volumeName) => Android.Net.Uri.Parse($"content://media/{volumeName}/file");

            public static class FileColumns
            {
                public const string MediaType = "media_type";
            }
        }

        /// <summary>A cursor over the gallery's images, newest first, skipping and taking as asked.</summary>
        internal static ICursor Query(string[] projection, int skip, int take)
        {
            var files = Directory.EnumerateFiles(ContentResolver.Pictures)
                .Where(f => imageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                .Select(f => new FileInfo(f))
                .OrderByDescending(f => f.LastWriteTimeUtc)
                .Skip(skip)
                .Take(take)
                .ToList();
            var rows = files.Select(f => projection.Select(column => Column(f, column)).ToArray()).ToList();
            return new MatrixCursor(projection, rows);
        }

        internal static string PathOf(Android.Net.Uri uri) => PathOf(long.Parse(uri.LastPathSegment));

        private static string PathOf(long id)
        {
            lock (ids)
            {
                return id > 0 && id <= ids.Count ? ids[(int)id - 1] : throw new FileNotFoundException($"no media with id {id}");
            }
        }

        /// <summary>
        /// Ids here are 1-based positions in a list that lives only in this process: a path gets
        /// the next number when it is first listed, so an id changes between runs; Android's _id is
        /// the row id that the media database stores.
        /// </summary>
        private static long IdOf(string path)
        {
            lock (ids)
            {
                var index = ids.IndexOf(path);
                if (index < 0)
                {
                    ids.Add(path);
                    index = ids.Count - 1;
                }
                return index + 1;
            }
        }

        private static object Column(FileInfo file, string column) => column switch
        {
            BaseColumns.Id => IdOf(file.FullName),
            BaseColumns.Data => file.FullName,
            MediaColumns.Size => file.Length,
            MediaColumns.DisplayName => file.Name,
            MediaColumns.MimeType => Path.GetExtension(file.Name).ToLowerInvariant() switch
            {
                ".jpg" or ".jpeg" => "image/jpeg",
                var extension => "image/" + extension.TrimStart('.'),
            },
            MediaColumns.DateAdded => new DateTimeOffset(file.CreationTimeUtc).ToUnixTimeSeconds(),
            MediaColumns.DateModified => new DateTimeOffset(file.LastWriteTimeUtc).ToUnixTimeSeconds(),
            Files.FileColumns.MediaType => (long)MediaType.Image,
            _ => null,
        };
    }
}
