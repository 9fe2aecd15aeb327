using System;
using System.Globalization;

namespace Loop.App.Converters
{
    /// <summary>
    /// Formats the date values that the date converters receive in the app's current culture.
    /// </summary>
    internal static class DateFormatting
    {
        public static string Format(object value, string format)
        {
            switch (value)
            {
                case DateTime dateTime:
                    return dateTime.ToString(format, CultureInfo.CurrentCulture);
                case DateTimeOffset dateTimeOffset:
                    return dateTimeOffset.LocalDateTime.ToString(format, CultureInfo.CurrentCulture);
                case TimeSpan timeSpan:
                    return DateTime.Today.Add(timeSpan).ToString(format, CultureInfo.CurrentCulture);
                default:
                    return value?.ToString() ?? string.Empty;
            }
        }
    }
}
