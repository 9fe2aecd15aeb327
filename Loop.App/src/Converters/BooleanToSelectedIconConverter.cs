using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Picks the selected or the unselected icon by the value; the parameter names them as
    /// "SelectedIconKey,UnselectedIconKey", and defaults to SelectedMark and UnselectedMark.
    /// </summary>
    public class BooleanToSelectedIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var keys = (parameter as string ?? "SelectedMark,UnselectedMark").Split(',').Select(x => x.Trim()).ToArray();
            var key = value is bool b && b ? keys[0] : keys[keys.Length - 1];

            return Application.Current.Resources.TryGetValue(key, out var icon) ? icon : null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
