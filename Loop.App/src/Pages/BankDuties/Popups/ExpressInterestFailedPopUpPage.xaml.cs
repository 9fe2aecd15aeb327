/*
 * Code-behind for a compiled-XAML popup page derived from BasePopupPage; it adds no behaviour
 * beyond loading its layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExpressInterestFailedPopUpPage : BasePopupPage
    {
        public ExpressInterestFailedPopUpPage()
        {
            // Builds the controls declared in the XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
