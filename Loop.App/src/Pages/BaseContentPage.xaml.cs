/*
 * Serves as the shared base for content pages: the constructor hides the navigation bar on Android
 * and on iOS below major version 18, and a binding context implementing IBackButtonAware takes
 * over the back press.
 */
using System;
using Loop.Framework.Core.Navigation;
using Application = Xamarin.Forms.Application;
using Color = Xamarin.Forms.Color;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Loop.App;


namespace Loop.App.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BaseContentPage : ContentPage
    {
        public BaseContentPage()
        {
            InitializeComponent();

            if (DeviceInfo.Platform == DevicePlatform.Android)
            {
                NavigationPage.SetHasNavigationBar(this, false);
            }
            // On iOS 18 and later the navigation bar keeps the setting NavigationPage would
            // otherwise use.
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

            // Without an IBackButtonAware binding context, default back handling runs.
            return base.OnBackButtonPressed();
        }
    }
}
