using System;
using Xamarin.Forms;

namespace Loop.App.Controls
{
    /// <summary>
    /// A date picker without the platform's underline, whose calendar starts its weeks on
    /// StartDayOfWeek.
    /// </summary>
    public class BorderlessDatePicker : DatePicker
    {
        public static readonly BindableProperty StartDayOfWeekProperty = BindableProperty.Create(nameof(StartDayOfWeek), typeof(DayOfWeek), typeof(BorderlessDatePicker), DayOfWeek.Monday);

        public DayOfWeek StartDayOfWeek
        {
            get => (DayOfWeek)GetValue(StartDayOfWeekProperty);
            set => SetValue(StartDayOfWeekProperty, value);
        }
    }
}
