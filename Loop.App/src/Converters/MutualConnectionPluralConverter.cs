using System;
using System.Globalization;
using Loop.App.Resources;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a count of mutual connections, such as "1 mutual connection" or "3 mutual
    /// connections".
    /// </summary>
    public class MutualConnectionPluralConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var count = value == null ? 0 : System.Convert.ToInt32(value, CultureInfo.InvariantCulture);

            return $"{count} {(count == 1 ? AppResources.MutualConnection : AppResources.MutualConnections)}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
