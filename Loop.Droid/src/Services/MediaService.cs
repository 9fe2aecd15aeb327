/*
 * Loads one page of the device's gallery images at a time from MediaStore, newest first, for
 * callers that page with skip and take. ProvideImagesAsync picks a loader by API level. Both
 * loaders ask the permission service for gallery access, get a cursor from
 * GetCursorBasedOnSdkVersion and write a PNG thumbnail per row to a temporary file. They raise
 * OnMediaAssetLoaded on the main thread for each asset and return the collected list. A
 * cancellation token ends the caller's wait at once and, through the shared _stopLoad flag, stops
 * the loader after its current asset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Loop.App.Services;
using Loop.Core.Social.Media;
using Xamarin.Essentials;

namespace Loop.Droid.Services
{
    public class MediaService : App.Services.IMediaService
    {
        /// <summary>
        /// Matched as a suffix of the display name or as a substring of the MIME type to flag
        /// animated images.
        /// </summary>
        private const string GifFormatName = "gif"; 
        /// <summary>
        /// Set by the cancellation callback and read by the loaders after each asset, so a
        /// cancelled load ends after the asset in progress.
        /// </summary>
        private bool _stopLoad;

        private readonly IPermissionService _permissionService;
        private readonly Size _thumbnailSize = new Size(150, 150);
        
        public MediaService(IPermissionService permissionService)
        {
            _permissionService = permissionService;
        }
        
        public event EventHandler<MediaEventArgs> OnMediaAssetLoaded;

        public bool IsLoading { get; private set; }

        /// <summary>
        /// True when the last page query returned at least one row, so an empty page tells callers
        /// there is nothing more to load.
        /// </summary>
        public bool CanLoadMore { get; private set; }

        /// <summary>
        /// Asks for one page, e.g. skip 40 take 20 for the rows after the newest 40. Cancellation
        /// puts a competing task in the canceled state; WhenAny then picks it, and awaiting it
        /// throws TaskCanceledException while the loader keeps running until it sees the stop flag.
        /// </summary>
        public async Task<IList<MediaAsset>> ProvideImagesAsync(int skip, int take, CancellationToken? cancelToken = null)
        {
            // Reset before registering, so a token that is already cancelled, whose callback runs
            // at once, still leaves the flag set.
            _stopLoad = false;

            cancelToken ??= CancellationToken.None;

            var completionSource = new TaskCompletionSource<IList<MediaAsset>>();

            cancelToken.Value.Register(() =>
            {
                _stopLoad = true;
                completionSource.TrySetCanceled();
            });

            IsLoading = true;

            // Android 10 (Q) and later use the images collection with LoadThumbnail; older
            // versions use the files collection with the legacy thumbnail API.
            var loadImagesTask = Build.VERSION.SdkInt >= BuildVersionCodes.Q ? LoadMediaForQAndAboveAsync(skip, take) : LoadMediaForBelowQAsync(skip, take);
            var firstCompleted = await Task.WhenAny(loadImagesTask, completionSource.Task);

            // Cleared as soon as either task finishes, so after a cancel it reads false while the
            // loader may still be stopping.
            IsLoading = false;

            return await firstCompleted;
        }
        
        /// <summary>
        /// Loader for Q and later: for each row it builds a MediaAsset with an open content stream
        /// and a PNG preview in the cache directory. Denied permission or a null URI or cursor
        /// yields an empty list.
        /// </summary>
        private async Task<IList<MediaAsset>> LoadMediaForQAndAboveAsync(int skip, int take)
        {
            var imagesCollection = new List<MediaAsset>();
            var granted = await _permissionService.RequestGalleryPermissionAsync();
            if (!granted)
                return imagesCollection;
            
            var realUri = MediaStore.Images.Media.ExternalContentUri;
            if (realUri is null)
                return imagesCollection;

            var cursor = GetCursorBasedOnSdkVersion(realUri, skip, take);
            if (cursor is null)
                return imagesCollection;

            CanLoadMore = cursor.Count > 0;

            // A continue or a caught exception in the body moves on to the next row through
            // MoveToNext rather than ending the loop.
            do
            {
                try
                {
                    var id = cursor.GetInt(cursor.GetColumnIndexOrThrow(MediaStore.MediaColumns.Id));
                    var uri = ContentUris.WithAppendedId(realUri, id);
                    var thumbnail =
                        Application.Context.ApplicationContext?.ContentResolver?.LoadThumbnail(uri, _thumbnailSize,
                            null);
                    var displayName = GetString(cursor, MediaStore.MediaColumns.DisplayName);
                    // Previews are named after the display name, so two images with the same name
                    // share one preview file.
                    var previewPath = System.IO.Path.Combine(FileSystem.CacheDirectory, $"tmp_{displayName}");

                    if (string.IsNullOrWhiteSpace(previewPath))
                        continue;

                    // The asset takes the content stream opened here; nothing in this class closes
                    // it, so whoever reads the asset must dispose of it.
                    var mediaAsset = new MediaAsset
                    {
                        Id = id.ToString(),
                        Type = MediaAssetType.Image,
                        PreviewPath = previewPath,
                        Size = cursor.GetLong(cursor.GetColumnIndexOrThrow(MediaStore.MediaColumns.Size)),
                        Name = GetString(cursor, MediaStore.MediaColumns.DisplayName),
                        ContentType = GetString(cursor, MediaStore.MediaColumns.MimeType),
                        Stream = Application.Context.ApplicationContext?.ContentResolver?.OpenInputStream(uri),
                        IsAnimated =  displayName.EndsWith(GifFormatName) || (GetString(cursor, MediaStore.MediaColumns.MimeType)?.Contains(GifFormatName) ?? false),
                    };

                    // ConfigureAwait(false) lets the rest of the loop continue off the calling
                    // thread, which is why the event is posted to the main looper below.
                    await CompressThumbnailAsync(thumbnail, previewPath).ConfigureAwait(false);

                    // Subscribers receive each asset on the UI thread as soon as it is ready,
                    // before the full page is returned.
                    using (var handler = new Handler(Looper.MainLooper ?? throw new InvalidOperationException()))
                    {
                        handler.Post(() =>
                        {
                            OnMediaAssetLoaded?.Invoke(this, new MediaEventArgs(mediaAsset));
                        });
                    }

                    imagesCollection.Add(mediaAsset);
                    
                    // Checked after adding, so a cancel keeps the asset already built.
                    if (_stopLoad)
                        break;

                }
                catch (Exception e)
                {
                    // ignored
                }
            } while (cursor.MoveToNext());

            cursor.Close();

            return imagesCollection;
        }

        /// <summary>
        /// Loader below Q: reads the files collection filtered to images and decodes a mini
        /// thumbnail at a quarter of each dimension (InSampleSize 4). It records the file path from
        /// the Data column, and rows whose thumbnail cannot be decoded are skipped.
        /// </summary>
        private async Task<IList<MediaAsset>> LoadMediaForBelowQAsync(int skip, int take)
        {
            var imagesCollection = new List<MediaAsset>();
            var granted = await _permissionService.RequestGalleryPermissionAsync();
            if (!granted)
                return imagesCollection;
            
            var realUri = MediaStore.Files.GetContentUri("external");
            if (realUri is null)
                return imagesCollection;
            
            var cursor = GetCursorBasedOnSdkVersion(realUri, skip, take);
            if (cursor is null)
                return imagesCollection;

            CanLoadMore = cursor.Count > 0;

            do
            {
                try
                {
                    // Despite its name this holds the row's media id, used both for the thumbnail
                    // lookup and as the asset Id.
                    var columnIndex = cursor.GetInt(cursor.GetColumnIndex(BaseColumns.Id));
                    var thumbnail = MediaStore.Images.Thumbnails.GetThumbnail(
                        Platform.CurrentActivity?.ContentResolver, columnIndex, ThumbnailKind.MiniKind,
                        new BitmapFactory.Options
                        {
                            InSampleSize = 4,
                            InPurgeable = true,
                            OutHeight = _thumbnailSize.Height,
                            OutWidth = _thumbnailSize.Width
                        });

                    if (thumbnail is null)
                        continue;

                    var displayName = GetString(cursor, MediaStore.MediaColumns.DisplayName);
                    // Below Q, previews go to the .NET temp path instead of the Xamarin.Essentials
                    // cache directory.
                    var tempFileName = System.IO.Path.Combine(System.IO.Path.GetTempPath(), $"tmp_{displayName}");

                    if (string.IsNullOrWhiteSpace(tempFileName))
                        continue;

                    var mediaAsset = new MediaAsset
                    {
                        Id = columnIndex.ToString(),
                        Type = MediaAssetType.Image,
                        Name = displayName,
                        PreviewPath = tempFileName,
                        Path = GetString(cursor, MediaStore.MediaColumns.Data),
                        ContentType = GetString(cursor, MediaStore.MediaColumns.MimeType),
                        Size = cursor.GetInt(cursor.GetColumnIndex(IOpenableColumns.Size)),
                        IsAnimated = displayName.EndsWith(GifFormatName) || (GetString(cursor, MediaStore.MediaColumns.MimeType)?.Contains(GifFormatName) ?? false),
                    };
                    
                    await CompressThumbnailAsync(thumbnail, tempFileName).ConfigureAwait(false);

                    using (var handler = new Handler(Looper.MainLooper ?? throw new InvalidOperationException()))
                        handler.Post(() => OnMediaAssetLoaded?.Invoke(this, new MediaEventArgs(mediaAsset)));

                    imagesCollection.Add(mediaAsset);
                    
                    if (_stopLoad)
                        break;

                }
                catch (Exception e)
                {
                    // ignored
                }
            } while (cursor.MoveToNext());
            
            cursor.Close();
            return imagesCollection;
        }

        /// <summary>
        /// Builds the page query for the running API level; every branch returns null when the
        /// application context or content resolver is missing.
        /// </summary>
        private static ICursor GetCursorBasedOnSdkVersion(Android.Net.Uri uri, int skip, int take)
        {
            // Android 11 (R) and later take sorting, offset and limit as Bundle query arguments;
            // this branch sorts by date modified, while the others sort by date added.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.R)
            {
                var columns = new[]
                {
                    MediaStore.MediaColumns.Id, 
                    MediaStore.MediaColumns.Size,
                    MediaStore.MediaColumns.DateAdded,
                    MediaStore.MediaColumns.DisplayName,
                    MediaStore.MediaColumns.MimeType
                };

                var queryArgs = new Bundle();
                queryArgs.PutStringArray(
                    ContentResolver.QueryArgSortColumns,
                    new[] {MediaStore.MediaColumns.DateModified});
                queryArgs.PutInt(
                    ContentResolver.QueryArgSortDirection,
                    ContentResolver.QuerySortDirectionDescending);
                queryArgs.PutInt(
                    ContentResolver.QueryArgOffset,
                    skip);
                queryArgs.PutInt(
                    ContentResolver.QueryArgLimit,
                    take);

                return Application.Context.ApplicationContext?.ContentResolver?.Query(uri, columns, queryArgs, null);
            }

            if (Build.VERSION.SdkInt == BuildVersionCodes.Q)
            {
                var columns = new[]
                {
                    MediaStore.MediaColumns.Id,
                    MediaStore.MediaColumns.Size,
                    MediaStore.MediaColumns.DateAdded,
                    MediaStore.MediaColumns.DisplayName,
                    MediaStore.MediaColumns.MimeType
                };

                // On Q the page is appended to the sort order; e.g. take 20 and skip 40 give the
                // date-added column followed by DESC LIMIT 20 OFFSET 40.
                var sortOrder = string.Format("{0} DESC LIMIT {1} OFFSET {2}", MediaStore.MediaColumns.DateAdded, take, skip);
                return Application.Context.ApplicationContext?.ContentResolver?.Query(uri, columns, null, null, sortOrder);
            }

            var columnsBelowQ = new []
            {
                BaseColumns.Id, 
                BaseColumns.Data, 
                MediaStore.IMediaColumns.DateAdded, 
                MediaStore.Files.FileColumns.MediaType,
                MediaStore.MediaColumns.MimeType, 
                MediaStore.MediaColumns.DisplayName, 
                IOpenableColumns.Size
            };
            
            // Selection that restricts the files collection to rows whose media type is image.
            var mediaType = string.Format("{0} = {1}", MediaStore.Files.FileColumns.MediaType, (int) MediaType.Image);
            var sortOrderBelowQ = string.Format("{0} DESC LIMIT {1} OFFSET {2}", MediaStore.MediaColumns.DateAdded, take, skip);

            return Application.Context.ApplicationContext?.ContentResolver?.Query(uri, columnsBelowQ, mediaType, null, sortOrderBelowQ);
        }
        
        /// <summary>
        /// Writes the bitmap as PNG to the given file; any failure, such as an unwritable path, is
        /// swallowed so one bad preview does not stop the page.
        /// </summary>
        private static async Task CompressThumbnailAsync(Bitmap thumbnail, string file)
        {
            try
            {
                await using var stream = new FileStream(file, FileMode.OpenOrCreate);
                await thumbnail.CompressAsync(Bitmap.CompressFormat.Png, 90, stream).ConfigureAwait(false);
                stream.Close();
            }
            catch (Exception e)
            {
                // ignored
            }
        }
        
        private static string GetString(ICursor cursor, string key) => cursor.GetString(cursor.GetColumnIndex(key));
    }
}
