using Loop.App.Resources;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    /// <summary>
    /// Stands where the timeline's upcoming duties come while they load.
    /// </summary>
    public class DutiesLoadingView : ContentView
    {
        public DutiesLoadingView()
        {
            HeightRequest = 50;
            Content = new Label
            {
                Text = AppResources.ResourceManager.GetString("Loading", AppResources.Culture),
                VerticalOptions = LayoutOptions.Center,
                Margin = new Thickness(15, 0)
            };
        }
    }
}
