using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a date or time as a date with its time, such as 13/12/2024 14:05, in the app's current culture. No value gives empty text.
    /// </summary>
    public class LocalizedDateTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => DateFormatting.Format(value, "g");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
