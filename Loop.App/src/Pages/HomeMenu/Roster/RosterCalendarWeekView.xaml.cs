/*
 * On iOS, lets horizontal swipes over the week scroll view move the roster calendar by a week, by
 * binding swipe recognizers to the view model's week commands when it becomes the binding context;
 * Destroy removes them again.
 */
using Loop.App.ViewModels.Home;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Roster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RosterCalendarWeekView : ContentView, IDestructible
    {
        public RosterCalendarWeekView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Each change of binding context to a RosterViewModel adds two more recognizers.
            if (BindingContext is RosterViewModel viewModel)
            {
                // Other platforms get no swipe recognizers from this view.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    // A left swipe moves to the next week.
                    CalendarWeekScrollView.GestureRecognizers.Add(new SwipeGestureRecognizer
                    {
                        Direction = SwipeDirection.Left,
                        Command = viewModel.NextWeekCommand
                    });

                    CalendarWeekScrollView.GestureRecognizers.Add(new SwipeGestureRecognizer
                    {
                        Direction = SwipeDirection.Right,
                        Command = viewModel.PreviousWeekCommand
                    });
                }
            }
        }

        public void Destroy()
        {
            // Removes every recognizer on the scroll view, not only the swipes added above.
            CalendarWeekScrollView.GestureRecognizers.Clear();
        }
    }
}
