/*
 * A popup page whose constructor only loads its compiled XAML layout, adding no behavior of its
 * own.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.HomeMenu.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationNavigationFailedPopupPage : BasePopupPage
    {
        public NotificationNavigationFailedPopupPage()
        {
            // Builds the controls declared in the XAML; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
