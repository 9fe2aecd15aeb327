/*
 * Shows one duty as a compact frame of three labels bound to StartDate, StartTime with EndTime,
 * and ShiftType. A tap on it runs a command found on the surrounding timeline.
 */
using Loop.App.ViewModels.Home;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    /// <summary>
    /// One upcoming duty in the timeline's strip: its day, its times and its shift; a tap shows
    /// the day's duties (the timeline's ShowDutyCommand).
    /// </summary>
    public class SmallDutyCardView : Frame
    {
        public SmallDutyCardView()
        {
            HasShadow = false;
            Padding = new Thickness(10, 6);
            Margin = new Thickness(4, 6);
            CornerRadius = 8;

            var day = new Label { FontSize = 12 };
            // Formats the date as the short weekday name, the day number and the short month name.
            day.SetBinding(Label.TextProperty, "StartDate", stringFormat: "{0:ddd d MMM}");
            var times = new Label { FontSize = 14 };
            times.SetBinding(Label.TextProperty, new MultiBinding
            {
                Bindings = { new Binding("StartTime"), new Binding("EndTime") },
                StringFormat = "{0} - {1}"
            });
            var shift = new Label { FontSize = 12 };
            shift.SetBinding(Label.TextProperty, "ShiftType");
            Content = new StackLayout { Spacing = 2, Children = { day, times, shift } };

            var tap = new TapGestureRecognizer();
            // The command comes from the nearest ancestor whose binding context is a
            // TimelineViewModel. The parameter is the card's own binding context, the item it
            // shows.
            tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(TimelineViewModel.ShowDutyCommand),
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(TimelineViewModel))));
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            GestureRecognizers.Add(tap);
        }
    }
}
