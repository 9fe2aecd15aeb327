/*
 * Sets up a tabbed page with Android tabs at the bottom and no swipe paging, and hides the
 * navigation bar on Android and on iOS below major version 18.
 */
using Loop.Framework.Behaviors.Navigation;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using AndroidSpecific = Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace Loop.App.Pages.Unconnected
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnconnectedHomePage : TabbedPage
    {
        public UnconnectedHomePage()
        {
            InitializeComponent();

            // Tabs can then be changed only by tapping, since swipe paging is turned off on the
            // next line.
            AndroidSpecific.TabbedPage.SetToolbarPlacement(this, AndroidSpecific.ToolbarPlacement.Bottom);
            AndroidSpecific.TabbedPage.SetIsSwipePagingEnabled(this, false);

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }

            // On iOS 17.4 the bar is hidden; on 18.0 the check fails and the bar stays shown.
            if (DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Version.Major < 18)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
        }
    }
}
