/*
 * Code-behind for a popup page whose layout is defined in compiled XAML.
 */
using Loop.App.Animations;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups.OvertimeActions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OvertimeActions : BasePopupPage
    {
        public OvertimeActions()
        {
            // Builds the controls declared in XAML; named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
