using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a date or time as a short date, such as 13/12/2024, in the app's current culture. No value gives empty text.
    /// </summary>
    public class LocalizedShortDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => DateFormatting.Format(value, "d");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
