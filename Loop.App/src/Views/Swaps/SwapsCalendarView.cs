using Loop.App.Views.Roster.Calendar;
using Xamarin.Forms;

namespace Loop.App.Views.Swaps
{
    /// <summary>
    /// The month of the person's own duties to pick a duty to swap from: the roster's month
    /// calendar over the swaps calendar's CalendarMonth and its day and duty commands.
    /// </summary>
    public class SwapsCalendarView : ContentView
    {
        public SwapsCalendarView()
        {
            var month = new CalendarMonthView();
            month.SetBinding(CalendarMonthView.CalendarMonthProperty, "CalendarMonth");
            month.SetBinding(CalendarMonthView.FilterProperty, "PersonalRosterFilterSettings");
            month.SetBinding(CalendarMonthView.DaySelectedCommandProperty, "DaySelectedCommand");
            month.SetBinding(CalendarMonthView.DutySelectedCommandProperty, "DutySelectedCommand");
            Content = new ScrollView { Content = month };
        }
    }
}
