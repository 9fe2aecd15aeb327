using System;
using System.Globalization;
using Loop.Core.Roster.Models.Leave;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Colours a week's share of staff on annual leave against its limits: red outside the red
    /// limits, yellow outside the yellow ones, green within them.
    /// </summary>
    public class LeaveSummaryToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is AnnualLeaveWeekSummary summary ? Application.Current.Resources[ColorKey(summary)] : Color.Default;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();

        internal static string ColorKey(AnnualLeaveWeekSummary summary)
        {
            var percentage = summary.AnnualLeavePercentage;

            if (percentage > summary.UpperRedLimit || percentage < summary.LowerRedLimit)
            {
                return "LeaveRed";
            }

            if (percentage > summary.UpperYellowLimit || percentage < summary.LowerYellowLimit)
            {
                return "LeaveYellowColor";
            }

            return "LightGreen";
        }
    }
}
