/*
 * Code-behind for a popup page whose layout comes entirely from its compiled XAML.
 */
using Loop.App.Animations;
using Loop.App.Styling;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PeriodInformationPopupPage  : BasePopupPage
    {
        public PeriodInformationPopupPage()
        {
            // Builds the XAML-defined controls; named elements are null until this call runs.
            InitializeComponent();
        }
    }
}
