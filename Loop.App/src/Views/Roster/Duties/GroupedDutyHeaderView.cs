using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties
{
    /// <summary>
    /// The header of a group of duties of a period (its Title).
    /// </summary>
    public class GroupedDutyHeaderView : ContentView
    {
        public GroupedDutyHeaderView()
        {
            var title = new Label { Margin = new Thickness(15, 10), FontSize = 14, FontAttributes = FontAttributes.Bold };
            title.SetBinding(Label.TextProperty, "Title");
            Content = title;
        }
    }
}
