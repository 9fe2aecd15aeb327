/*
 * Turns a bound duty into a status colour for one-way bindings, passing any IDutyModel to the
 * shared roster colour helper.
 */
using System;
using System.Globalization;
using Loop.Presentation.Styling;
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Colours an unavailability by its status: gold while requested, grey otherwise.
    /// </summary>
    public class DutyModelToStatusColorConverter : IValueConverter
    {
        /// <summary>
        /// A null or non-duty value gets Color.Default instead of throwing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is IDutyModel duty ? RosterColorHelper.NonEffectiveStatusToColor(duty) : Color.Default;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
