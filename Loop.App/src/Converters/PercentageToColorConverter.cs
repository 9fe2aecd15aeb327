using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Colours a poll result bar: green for a share of the votes, grey for none.
    /// </summary>
    public class PercentageToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var ratio = value == null ? 0d : System.Convert.ToDouble(value, CultureInfo.InvariantCulture);

            return Application.Current.Resources[ratio > 0 ? "RingChartGreen" : "RingChartGrey"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
