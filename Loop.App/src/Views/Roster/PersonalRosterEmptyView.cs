using Loop.App.Resources;
using Xamarin.Forms;

namespace Loop.App.Views.Roster
{
    /// <summary>
    /// What a personal roster list shows when it holds nothing.
    /// </summary>
    public class PersonalRosterEmptyView : ContentView
    {
        public PersonalRosterEmptyView()
        {
            Content = new Label
            {
                Margin = new Thickness(10, 20),
                FontSize = 15,
                HorizontalTextAlignment = TextAlignment.Center,
                Text = AppResources.NoRosteredItems
            };
        }
    }
}
