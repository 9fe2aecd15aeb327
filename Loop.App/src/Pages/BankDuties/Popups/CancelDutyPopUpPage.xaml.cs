/*
 * Popup page whose constructor only builds the interface declared in its build-time-compiled XAML.
 */
using Loop.App.ViewModels.BankDuties.Popups;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancelDutyPopUpPage : BasePopupPage
    {
        public CancelDutyPopUpPage()
        {
            // Controls named in the XAML are assigned only after this call returns.
            InitializeComponent();
        }
    }
}
