/*
 * Code-behind for a popup page derived from BasePopupPage that only loads its layout from XAML.
 */
using Loop.App.ViewModels.BankDuties.Popups;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableBankDutiesInfoPage : BasePopupPage
    {
        public AvailableBankDutiesInfoPage()
        {
            // Builds the controls declared in the XAML, so it must run before any of them is used.
            InitializeComponent();
        }
    }
}
