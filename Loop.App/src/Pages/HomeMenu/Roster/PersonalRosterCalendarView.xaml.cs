/*
 * On iOS, swipes on the month scroll view page the roster calendar: when a roster view model
 * becomes the binding context, left and right swipes are bound to its next-month and
 * previous-month commands, and destroying the view removes the scroll view's gesture recognizers.
 */
using Loop.App.ViewModels.Home;
using Loop.Framework.Core.Navigation;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Roster
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class PersonalRosterCalendarView : ContentView, IDestructible
	{
		public PersonalRosterCalendarView()
        {
			InitializeComponent();            
        }

        protected override void OnBindingContextChanged ()
        {
            base.OnBindingContextChanged();
            // Other platforms, and binding contexts that are not a RosterViewModel, get no swipe
            // recognizers.
            if (BindingContext is RosterViewModel viewModel && Device.RuntimePlatform == Device.iOS)
            {
                CalendarMonthScrollView.GestureRecognizers.Add(new SwipeGestureRecognizer() {Direction = SwipeDirection.Left, Command = viewModel.NextMonthCommand});
                CalendarMonthScrollView.GestureRecognizers.Add(new SwipeGestureRecognizer() {Direction = SwipeDirection.Right, Command = viewModel.PreviousMonthCommand});
            }
        }
        
        public void Destroy()
        {
            // Clearing drops every recognizer on the scroll view, along with their references to
            // the view model's commands.
            CalendarMonthScrollView.GestureRecognizers.Clear();
        }
    }
}
