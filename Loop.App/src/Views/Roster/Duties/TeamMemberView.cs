/*
 * Builds a team member's row in code each time the binding context changes: name, grade and a
 * seven-column grid with a stack of duty views per day. Any context that is not a TeamRosterMember
 * clears the content.
 */
using System.Linq;
using Loop.App.Pages;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Personal;
using Loop.Core.Roster.Models.Team;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties
{
    /// <summary>
    /// A member of the team roster: name and grade, then the member's duties of the week, a column
    /// a day. A tap on a duty runs the roster page's duty command.
    /// </summary>
    public class TeamMemberView : ContentView
    {
        public static readonly BindableProperty PersonalRosterFilterProperty = BindableProperty.Create(nameof(PersonalRosterFilter), typeof(PersonalRosterFilter), typeof(TeamMemberView));

        public PersonalRosterFilter PersonalRosterFilter
        {
            get => (PersonalRosterFilter)GetValue(PersonalRosterFilterProperty);
            set => SetValue(PersonalRosterFilterProperty, value);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (!(BindingContext is TeamRosterMember member))
            {
                Content = null;
                return;
            }

            var name = new Label { FontSize = 14, FontAttributes = FontAttributes.Bold, Text = member.Name };
            var grade = new Label { FontSize = 12, Text = member.Grade, IsVisible = member.IsGradeVisible };
            var week = new Grid { ColumnSpacing = 2 };
            var days = member.DutiesByDayForWeek;
            // The grid always has seven equal star columns. A column gets duties only when
            // DutiesByDayForWeek has an entry at that index, and a null list, a null Duties or
            // fewer entries leave columns empty. For example, five entries fill columns 0 to 4 and
            // leave 5 and 6 blank, and entries past the seventh are not shown.
            for (var column = 0; column < 7; column++)
            {
                week.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                var day = new StackLayout { Spacing = 1 };
                var duties = column < (days?.Count ?? 0) ? days[column].Duties : null;
                foreach (var duty in duties ?? Enumerable.Empty<DutyModel>())
                {
                    var dutyView = new DutyFrameView();
                    // Resolves once the view sits in a page: the command comes from the nearest
                    // BaseContentPage ancestor's binding context.
                    dutyView.SetBinding(DutyFrameView.DutySelectedCommandProperty, new Binding("BindingContext.DutySelectedCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(BaseContentPage))));
                    dutyView.CalendarDayDuty = duty;
                    day.Children.Add(dutyView);
                }

                Grid.SetColumn(day, column);
                week.Children.Add(day);
            }

            // Replaces the whole content, so the views built for the previous member are dropped.
            Content = new StackLayout
            {
                Padding = new Thickness(10, 5),
                Spacing = 2,
                Children = { name, grade, week }
            };
        }
    }
}
