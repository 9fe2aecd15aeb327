/*
 * Builds one CalendarWeekView row per week of the bound month. A change to CalendarMonth or Filter
 * clears and rebuilds every row through LoadWeeks. The filter and the week are copied into each
 * row when it is created, while the day and duty commands are bound back to this view, so later
 * command changes reach existing rows without a rebuild.
 */
using System.Windows.Input;
using Loop.Core.Roster.Models.Calendar;
using Loop.Core.Roster.Models.Common;
using Loop.Core.Roster.Models.Personal;
using Loop.Framework.Commands;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Calendar
{
    /// <summary>
    /// The personal roster's month: a row for each week of the month (see CalendarWeekView), each
    /// handed the filter and the day and duty commands.
    /// </summary>
    public class CalendarMonthView : StackLayout
    {
        /// <summary>
        /// Both this and FilterProperty rebuild the rows on change, so setting both runs LoadWeeks
        /// twice. The rows reflect whichever values are current at the last run.
        /// </summary>
        public static readonly BindableProperty CalendarMonthProperty = BindableProperty.Create(nameof(CalendarMonth), typeof(CalendarMonth), typeof(CalendarMonthView), propertyChanged: (b, o, n) => ((CalendarMonthView)b).LoadWeeks());

        public static readonly BindableProperty FilterProperty = BindableProperty.Create(nameof(Filter), typeof(PersonalRosterFilter), typeof(CalendarMonthView), propertyChanged: (b, o, n) => ((CalendarMonthView)b).LoadWeeks());

        public static readonly BindableProperty DaySelectedCommandProperty = BindableProperty.Create(nameof(DaySelectedCommand), typeof(IAsyncCommand<CalendarDay>), typeof(CalendarMonthView));

        public static readonly BindableProperty DutySelectedCommandProperty = BindableProperty.Create(nameof(DutySelectedCommand), typeof(IAsyncCommand<IRosterItem>), typeof(CalendarMonthView));

        /// <summary>
        /// What asking for something on the roster opens (the roster's actions).
        /// </summary>
        public static readonly BindableProperty ShowRequestCommandProperty = BindableProperty.Create(nameof(ShowRequestCommand), typeof(ICommand), typeof(CalendarMonthView));

        public CalendarMonthView()
        {
            // No spacing, so the week rows sit directly beneath one another.
            Spacing = 0;
        }

        public CalendarMonth CalendarMonth
        {
            get => (CalendarMonth)GetValue(CalendarMonthProperty);
            set => SetValue(CalendarMonthProperty, value);
        }

        public PersonalRosterFilter Filter
        {
            get => (PersonalRosterFilter)GetValue(FilterProperty);
            set => SetValue(FilterProperty, value);
        }

        public IAsyncCommand<CalendarDay> DaySelectedCommand
        {
            get => (IAsyncCommand<CalendarDay>)GetValue(DaySelectedCommandProperty);
            set => SetValue(DaySelectedCommandProperty, value);
        }

        public IAsyncCommand<IRosterItem> DutySelectedCommand
        {
            get => (IAsyncCommand<IRosterItem>)GetValue(DutySelectedCommandProperty);
            set => SetValue(DutySelectedCommandProperty, value);
        }

        public ICommand ShowRequestCommand
        {
            get => (ICommand)GetValue(ShowRequestCommandProperty);
            set => SetValue(ShowRequestCommandProperty, value);
        }

        private void LoadWeeks()
        {
            // Cleared first so the previous month's rows disappear even when the new month, or its
            // Weeks, is null and nothing is added.
            Children.Clear();
            if (CalendarMonth?.Weeks == null)
            {
                return;
            }

            foreach (var week in CalendarMonth.Weeks)
            {
                // Filter is a plain copy taken at this point, which is why a Filter change has to
                // rebuild the rows.
                var weekView = new CalendarWeekView { Filter = Filter, CalendarWeek = week };
                // These are the properties CalendarWeekView inherits from
                // CalendarCandidatesWeekView. Binding with source this keeps each row's commands
                // following this view's DaySelectedCommand and DutySelectedCommand.
                weekView.SetBinding(Loop.App.Views.Swaps.CalendarCandidatesWeekView.DaySelectedCommandProperty, new Binding(nameof(DaySelectedCommand), source: this));
                weekView.SetBinding(Loop.App.Views.Swaps.CalendarCandidatesWeekView.DutySelectedCommandProperty, new Binding(nameof(DutySelectedCommand), source: this));
                Children.Add(weekView);
            }
        }
    }
}
