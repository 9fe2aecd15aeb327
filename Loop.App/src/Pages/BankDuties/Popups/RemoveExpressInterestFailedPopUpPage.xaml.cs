/*
 * Code-behind for a popup page derived from BasePopupPage, whose layout comes from its compiled
 * XAML.
 */
using Loop.App.ViewModels.BankDuties.Popups;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveExpressInterestFailedPopUpPage : BasePopupPage
    {
        public RemoveExpressInterestFailedPopUpPage()
        {
            // Builds the XAML-declared controls; named elements stay null before this call.
            InitializeComponent();
        }
    }
}
