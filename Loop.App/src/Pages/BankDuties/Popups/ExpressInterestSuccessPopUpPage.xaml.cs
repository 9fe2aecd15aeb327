/*
 * Popup page whose layout comes entirely from its XAML, compiled at build time.
 */
using Loop.App.ViewModels.BankDuties.Popups;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressInterestSuccessPopUpPage : BasePopupPage
    {
        public ExpressInterestSuccessPopUpPage()
        {
            // Builds the controls declared in the paired XAML.
            InitializeComponent();
        }
    }
}
