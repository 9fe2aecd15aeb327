using System;
using System.Globalization;
using Loop.App.Utilities;
using Loop.Core.Social.Media;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a media asset from its bytes, address, file or stream.
    /// </summary>
    public class MediaAssetToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => ImageHelpers.ImageSourceFromMediaAsset(value as MediaAsset);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
