/*
 * Turns media assets and string lists into Xamarin.Forms image sources and MediaAsset objects. The
 * source is picked in a fixed order: in-memory bytes for captured or pathless media, then the Uri,
 * then the file path, then the stream.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FFImageLoading;
using Loop.Core.Social.Media;
using Xamarin.Forms;

namespace Loop.App.Utilities
{
    public static class ImageHelpers
    {
        public static ImageSource ImageSourceFromMediaAsset(MediaAsset mediaAsset)
        {
            if (mediaAsset is null)
            {
                return null;
            }

            // A captured or pathless asset with null or empty bytes falls through to the Uri, path
            // and stream checks below.
            if (mediaAsset.IsCapturedMedia || string.IsNullOrWhiteSpace(mediaAsset.Path))
            {
                var bytes = mediaAsset.Bytes;
                if (bytes?.Any() ?? false)
                {
                    return ImageSource.FromStream(() => new MemoryStream(mediaAsset.Bytes));
                }
            }

            if (mediaAsset.Uri != null)
            {
                return ImageSource.FromUri(mediaAsset.Uri);
            }

            if (!string.IsNullOrWhiteSpace(mediaAsset.Path))
            {
                return ImageSource.FromFile(mediaAsset.Path);
            }

            if (mediaAsset.Stream != null)
            {
                // Storing the stream's bytes on the asset means a later call for the same asset,
                // whose Path is blank here, returns from the bytes branch above.
                mediaAsset.Bytes = mediaAsset.Stream.ToByteArray();
                return ImageSource.FromStream(() => new MemoryStream(mediaAsset.Bytes));
            }

            return null;
        }

        public static IEnumerable<MediaAsset> MediaAssetsFromUris(IEnumerable<string> images)
        {
            // Null input gives null. Strings that are no absolute Uri, or name a local file, keep
            // their Path, with Uri left null.
            return images?.Select(x =>
            {
                var uriIsValid = System.Uri.TryCreate(x, System.UriKind.Absolute, out var uri) && !uri.IsFile;
                return new MediaAsset {Path = x, PreviewPath = x, Uri = uriIsValid ? uri : null};
            });
        }
    }
}
