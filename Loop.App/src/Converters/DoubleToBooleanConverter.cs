/*
 * Converts the bound value to double with the invariant culture and reports whether it differs
 * from zero, so "0.0" and 0 give false and null gives false. DecimalToBooleanConverter inherits
 * this unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// True for a number other than zero.
    /// </summary>
    public class DoubleToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null && System.Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
