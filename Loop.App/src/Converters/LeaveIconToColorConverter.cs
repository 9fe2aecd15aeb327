/*
 * Maps a LeaveIcons value to its colour through RosterColorHelper, the helper that also colours
 * roster items. Any other value, including null, gets Color.Default, so the view falls back to its
 * default colour.
 */
using System;
using System.Globalization;
using Loop.Presentation.Styling;
using Loop.Core.Roster.Models.Leave;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Colours a leave episode's icon by the leave's state.
    /// </summary>
    public class LeaveIconToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is LeaveIcons icon ? RosterColorHelper.LeaveIconToColor(icon) : Color.Default;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
