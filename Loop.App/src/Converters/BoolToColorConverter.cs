using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Picks one of two application colours by the value; the parameter names them as
    /// "TrueColorKey,FalseColorKey". Without a parameter, true gives IconPurple and false
    /// LightGreyColor.
    /// </summary>
    public class BoolToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var keys = (parameter as string ?? "IconPurple,LightGreyColor").Split(',').Select(x => x.Trim()).ToArray();
            var key = value is bool b && b ? keys[0] : keys[keys.Length - 1];

            return Application.Current.Resources.TryGetValue(key, out var color) ? color : Color.Default;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
