/*
 * Code-behind for a popup page whose only behavior is building its view from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Rg.Plugins.Popup.Pages;

namespace Loop.App.Pages.OrganizationControls.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ControllerOptionsPopupPage : BasePopupPage
    {
        public ControllerOptionsPopupPage()
        {
            // Creates the controls declared in XAML; they are unset before this call runs.
            InitializeComponent();
        }
    }
}
