/*
 * Code-behind for a popup page whose layout is declared in XAML that is compiled at build time.
 */
using Loop.App.Pages;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Controls.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CopyableLabelPopupView : BasePopupPage
    {
        public CopyableLabelPopupView()
        {
            // Builds the XAML-declared controls, so named elements are null until this call.
            InitializeComponent();
        }
    }
}
