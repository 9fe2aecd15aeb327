using System;
using System.Globalization;
using Loop.App.Resources;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows the translation of one of two keys by the value; the parameter names them as
    /// "TrueKey,FalseKey".
    /// </summary>
    public class BoolToLocalizedStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var keys = (parameter as string ?? string.Empty).Split(',');
            var key = (value is bool b && b ? keys[0] : keys[keys.Length - 1]).Trim();

            return AppResources.ResourceManager.GetString(key, AppResources.Culture) ?? key;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
