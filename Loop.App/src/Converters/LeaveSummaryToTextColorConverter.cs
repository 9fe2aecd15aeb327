using System;
using System.Globalization;
using Loop.Core.Roster.Models.Leave;
using Xamarin.Forms;

namespace Loop.App.Converters
{
    /// <summary>
    /// Colours the percentage on the badge that LeaveSummaryToColorConverter colours: white on red,
    /// dark text on yellow and green.
    /// </summary>
    public class LeaveSummaryToTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is AnnualLeaveWeekSummary summary
                ? Application.Current.Resources[LeaveSummaryToColorConverter.ColorKey(summary) == "LeaveRed" ? "WhiteColor" : "DarkTextColor"]
                : Color.Default;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
