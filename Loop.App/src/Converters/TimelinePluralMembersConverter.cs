/*
 * Builds a member count followed by the singular or plural resource word for it, with a null value
 * counted as zero.
 */
using System;
using System.Globalization;
using Loop.App.Resources;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Shows a group's member count, such as "1 Member" or "12 Members".
    /// </summary>
    public class TimelinePluralMembersConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Numbers and numeric text convert with the invariant culture. Only exactly 1 takes
            // the singular word, so 0 gives "0 Members" and 12 gives "12 Members".
            var count = value == null ? 0 : System.Convert.ToInt32(value, CultureInfo.InvariantCulture);

            return $"{count} {(count == 1 ? AppResources.Member : AppResources.Members)}";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
