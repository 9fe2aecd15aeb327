using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// True when a duration is shown: a time span or a formatted duration other than zero.
    /// </summary>
    public class FormatTimeDurationToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (value)
            {
                case TimeSpan span:
                    return span != TimeSpan.Zero;
                case string text:
                    return !string.IsNullOrWhiteSpace(text) && !(TimeSpan.TryParse(text, CultureInfo.InvariantCulture, out var parsed) && parsed == TimeSpan.Zero);
                default:
                    return false;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
