using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a date or time with the subclass's format in the app's current culture. A string
    /// that reads as a date in that culture's general form (as DateTime.ToString() writes it) is
    /// shown as its DateTime would be; any other string is shown as it is. No value gives empty
    /// text.
    /// </summary>
    public abstract class LocalizedDateConverter : IValueConverter
    {
        private readonly string _format;

        protected LocalizedDateConverter(string format)
        {
            _format = format;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case DateTime dateTime:
                    return dateTime.ToString(_format, CultureInfo.CurrentCulture);
                case DateTimeOffset dateTimeOffset:
                    return dateTimeOffset.LocalDateTime.ToString(_format, CultureInfo.CurrentCulture);
                case TimeSpan timeSpan:
                    return DateTime.Today.Add(timeSpan).ToString(_format, CultureInfo.CurrentCulture);
                case string text when DateTime.TryParseExact(text, "G", CultureInfo.CurrentCulture, DateTimeStyles.None, out var date):
                    return date.ToString(_format, CultureInfo.CurrentCulture);
                default:
                    return value?.ToString() ?? string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
