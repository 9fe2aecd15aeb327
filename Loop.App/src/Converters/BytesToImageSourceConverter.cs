/*
 * Turns a non-empty byte array into an image source, and anything else, including an empty array
 * or null, into no image. The source's factory wraps the same array in a new stream each time the
 * image is read.
 */
using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows image bytes; no bytes give no image.
    /// </summary>
    public class BytesToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is byte[] bytes && bytes.Length > 0 ? ImageSource.FromStream(() => new MemoryStream(bytes)) : null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
