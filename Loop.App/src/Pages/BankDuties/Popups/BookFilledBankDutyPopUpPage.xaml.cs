/*
 * Popup page code-behind whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookFilledBankDutyPopUpPage : BasePopupPage
    {
        public BookFilledBankDutyPopUpPage()
        {
            // Builds the controls declared in the matching XAML, so it must run first.
            InitializeComponent();
        }
    }
}
