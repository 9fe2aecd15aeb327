using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// False for null, true for any value, so a view shows only while its value exists.
    /// </summary>
    public class NullToInverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
