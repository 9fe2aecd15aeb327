using System;
using System.Globalization;
using Loop.Presentation.Styling;
using Loop.Core.Roster.Models.Common;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Colours a roster item by its type and status, as the roster shows it.
    /// </summary>
    public class DutyBackgroundColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => RosterColorHelper.GetRosterItemColor(value as IRosterItem);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
