/*
 * Describes a media item whose content can come from a path, a URI, a byte array or a stream, and
 * tracks whether the item is selected.
 */
using System;
using System.IO;
using System.Linq;
using Loop.Framework.Core.Mvvm;

namespace Loop.Core.Social.Media
{
    public class MediaAsset : ObservableObject
    {
        private bool _isSelected;
        private string _previewPath;

        public MediaAsset()
        {
        }

        public MediaAsset(Uri uri)
        {
            Uri = uri;
        }

        public MediaAssetType Type { get; set; }

        public string Id { get; set; }

        public string Name { get; set; }

        public string Path { get; set; }

        public Uri Uri { get; set; }

        public long Size { get; set; }

        public string ContentType { get; set; }

        public bool IsCapturedMedia { get; set; }

        public byte[] Bytes { get; set; }
        public Stream Stream { get; set; }

        public bool IsAnimated { get; set; }

        public bool IsSelected
        {
            get => _isSelected;
            // Only IsSelected goes through the base class's SetProperty; the other properties are
            // plain auto-properties.
            set => SetProperty(ref _isSelected, value);
        }

        public string PreviewPath
        {
            // Falls back to Path until a preview path is set; setting null brings the fallback
            // back.
            get => _previewPath ?? Path;
            set => _previewPath = value;
        }

        public bool HasImageSource()
        {
           // True when any one of the four sources is present; an empty byte array does not count.
           return !string.IsNullOrWhiteSpace(Path) ||
                  Uri != null ||
                  Bytes?.Any() == true ||
                  Stream != null;
        }

    }


}
