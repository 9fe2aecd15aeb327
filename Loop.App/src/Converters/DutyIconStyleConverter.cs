using System;
using System.Globalization;
using Loop.App.Styling;
using Loop.Core.Roster.Enums;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Styles a duty's key icon: the priority request icon has its own style, every other icon
    /// the duty icon style.
    /// </summary>
    public class DutyIconStyleConverter : IValueConverter
    {
        private static readonly Lazy<RosteringStyles> Styles = new Lazy<RosteringStyles>(() => new RosteringStyles());

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is DutyIcon icon && icon == DutyIcon.PRIORITYREQUEST ? Styles.Value.PriorityRequestIconStyle : Styles.Value.DutyIconStyle;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
