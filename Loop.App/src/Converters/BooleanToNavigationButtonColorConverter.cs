using System;
using System.Globalization;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Colours a title bar button: purple while it can be pressed, grey otherwise.
    /// </summary>
    public class BooleanToNavigationButtonColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => Application.Current.Resources[value is bool b && b ? "IconPurple" : "DisabledTextColor"];

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
