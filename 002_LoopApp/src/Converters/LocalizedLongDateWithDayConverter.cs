using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a date or time as a long date with its day, such as Friday, 13 December 2024, in the app's current culture. No value gives empty text.
    /// </summary>
    public class LocalizedLongDateWithDayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => DateFormatting.Format(value, "dddd, dd MMMM yyyy");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
