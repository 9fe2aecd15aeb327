/*
 * Mirrors the content-page base for popup pages: the constructor hides the navigation bar on
 * Android and on iOS below major version 18, and a binding context implementing IBackButtonAware
 * takes over the back press.
 */
using Loop.App;
using Loop.Framework.Core.Navigation;
using Rg.Plugins.Popup.Pages;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BasePopupPage : PopupPage
    {
        public BasePopupPage()
        {
            InitializeComponent();

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                // On Android only the bottom edge receives system padding.
                SystemPaddingSides = Rg.Plugins.Popup.Enums.PaddingSide.Bottom;
                NavigationPage.SetHasNavigationBar(this, false);
            }
            if (DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Version.Major < 18)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
        }

        protected override bool OnBackButtonPressed()
        {
            if (BindingContext is IBackButtonAware backPressPage)
            {
                backPressPage.OnBackButtonPress();

                // Always return true so Android actions nothing
                return true;
            }

            // Otherwise the popup page's default back handling runs.
            return base.OnBackButtonPressed();
        }

    }
}
