// Stand-in for Xamarin.CommunityToolkit's IsNotNullOrEmptyConverter: true for a value that is
// neither null nor an empty string.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.Converters
{
    public class IsNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is string text ? !string.IsNullOrEmpty(text) : value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
