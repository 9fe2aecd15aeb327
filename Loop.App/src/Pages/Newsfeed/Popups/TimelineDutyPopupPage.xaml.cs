/*
 * Popup page that loads its XAML, then sizes its main container from the main page height.
 */
using Loop.Core.Roster.Models.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Newsfeed.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimelineDutyPopupPage : BasePopupPage
    {
        public TimelineDutyPopupPage()
        {
            // Must run first, because it creates MainContainer, which the sizing below uses.
            InitializeComponent();
            // Allow the popup to fill almost the entire screen
            var height = Application.Current.MainPage.Height;
            // For example, a main page 800 units high gives a container 776 units high.
            MainContainer.HeightRequest = 0.97 * height;
        }
    }
}
