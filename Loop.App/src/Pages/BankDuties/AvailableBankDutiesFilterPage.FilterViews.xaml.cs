/*
 * Builds the page's filter section in code as a vertical stack: seven tappable day views, two
 * lists that forward item taps to a command, and two titles. No binding context is set here, so
 * every binding path resolves against the context the views inherit from the page.
 */
using Loop.App.ViewModels.BankDuties;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Converters;
using Xamarin.Forms;

namespace Loop.App.Pages.BankDuties
{
    public partial class AvailableBankDutiesFilterPage : BaseContentPage
    {
        private static View CreateFilterSection()
        {
            var section = new StackLayout();

            section.Children.Add(CreateDayView("Monday"));
            section.Children.Add(CreateDayView("Tuesday"));
            section.Children.Add(CreateDayView("Wednesday"));
            section.Children.Add(CreateDayView("Thursday"));
            section.Children.Add(CreateDayView("Friday"));
            section.Children.Add(CreateDayView("Saturday"));
            section.Children.Add(CreateDayView("Sunday"));

            section.Children.Add(CreateFilterSettingList());

            section.Children.Add(CreateFilterTitle("DutiesWithInterestExpressed"));
            section.Children.Add(CreateFilterSettingList());

            section.Children.Add(CreateFilterTitle("PreferredPerson"));

            return section;
        }

        private static View CreateDayView(string day)
        {
            var dayView = new ContentView();

            var tapGesture = new TapGestureRecognizer();
            // The day name becomes part of the path, so "Monday" binds to
            // BankDutyFilterSettings.DaysOfWeek.Monday and that value is passed to the one command
            // all seven days share.
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, $"BankDutyFilterSettings.DaysOfWeek.{day}");
            // nameof keeps the path in step with the view-model property name, but the path is
            // still resolved only at runtime.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, nameof(AvailableBankDutiesFilterViewModel.DaySelectedCommand));
            dayView.GestureRecognizers.Add(tapGesture);

            return dayView;
        }

        private static ListView CreateFilterSettingList()
        {
            var list = new ListView();

            var itemTapped = new EventToCommandBehavior
            {
                EventName = nameof(ListView.ItemTapped),
                EventArgsConverter = new ItemTappedEventArgsConverter()
            };
            itemTapped.SetBinding(EventToCommandBehavior.CommandProperty, nameof(AvailableBankDutiesFilterViewModel.FilterSettingSelectedCommand));
            list.Behaviors.Add(itemTapped);

            return list;
        }

        private static Label CreateFilterTitle(string filterSetting)
        {
            var title = new Label();
            // For "PreferredPerson" the path becomes BankDutyFilterSettings.PreferredPerson.Title.
            title.SetBinding(Label.TextProperty, $"BankDutyFilterSettings.{filterSetting}.Title");
            return title;
        }
    }
}
