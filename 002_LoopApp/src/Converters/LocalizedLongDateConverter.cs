using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a date or time as a long date, such as 13 December 2024, in the app's current culture. No value gives empty text.
    /// </summary>
    public class LocalizedLongDateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => DateFormatting.Format(value, "dd MMMM yyyy");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
