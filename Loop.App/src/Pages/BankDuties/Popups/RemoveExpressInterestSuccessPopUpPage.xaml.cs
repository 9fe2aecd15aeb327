/*
 * Code-behind for a popup page derived from BasePopupPage that adds no behaviour beyond building
 * the view declared in its XAML.
 */
using Loop.App.Styling;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms.Xaml;
using Loop.App.Animations;
using Loop.App.Utilities;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveExpressInterestSuccessPopUpPage : BasePopupPage
    {
        public RemoveExpressInterestSuccessPopUpPage()
        {
            // Loads the compiled XAML; elements named in the markup are not usable until this call
            // returns.
            InitializeComponent();
        }
    }
}
