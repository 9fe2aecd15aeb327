using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Sizes a poll result bar: the ratio (0 to 1) of the full bar width, which the parameter may
    /// give and otherwise is 250.
    /// </summary>
    public class PercentageToWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ratio = value == null ? 0d : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);
            var fullWidth = parameter == null ? 250d : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);

            return Math.Max(0d, Math.Min(1d, ratio)) * fullWidth;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
