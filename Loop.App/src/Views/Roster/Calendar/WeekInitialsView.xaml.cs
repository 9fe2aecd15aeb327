/*
 * Code-behind for a calendar header row of weekday initials with an optional leading week-number
 * column. The constructor builds the XAML tree, then collapses that column and hides the leave
 * label, so the section starts hidden. A static change handler later gives the column a star width
 * or zero width, and shows or hides the label to match. The remaining properties wrap
 * bindable-property values in typed getters and setters.
 */
using System.Collections.Generic;
using Loop.Core.Roster.Models.Calendar;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WeekInitialsView : ContentView
    {
        public WeekInitialsView()
        {
            // This must run first, because Initialize uses FirstColumn and LeaveLabel, which this
            // call creates from the XAML.
            InitializeComponent();

            Initialize();
        }

        public Color WeekInitialsBackgroundColor
        {
            get => (Color)GetValue(WeekInitialsBackgroundColorProperty);
            set => SetValue(WeekInitialsBackgroundColorProperty, value);
        }

        public bool WeekNumberIndicatorSectionVisible
        {
            get => (bool)GetValue(WeekNumberIndicatorSectionVisibleProperty);
            set => SetValue(WeekNumberIndicatorSectionVisibleProperty, value);
        }

        public int ColumnSpacing
        { 
            get => (int)GetValue(ColumnSpacingProperty);
            set => SetValue(ColumnSpacingProperty, value);
        }

        public List<DayOfWeekInitial> DaysOfWeekInitials
        { 
            get => (List<DayOfWeekInitial>)GetValue(DaysOfWeekInitialsProperty);
            set => SetValue(DaysOfWeekInitialsProperty, value);
        }

        private static void OnWeekIndicatorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is WeekInitialsView weekInitialsView)
            {
                // A zero width collapses the column but keeps it in the grid, so the other columns
                // keep their indices.
                weekInitialsView.FirstColumn.Width = (bool)newValue ? GridLength.Star : new GridLength(0);
                // The leave label is shown or hidden together with the column.
                weekInitialsView.LeaveLabel.IsVisible = (bool)newValue;
            }
        }

        private void Initialize()
        {
            FirstColumn.Width = new GridLength(0);
            LeaveLabel.IsVisible = false;
        }
    }
}
