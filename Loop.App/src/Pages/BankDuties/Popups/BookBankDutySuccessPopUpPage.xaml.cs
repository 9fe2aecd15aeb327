/*
 * Code-behind for a BasePopupPage subclass whose only logic is loading its compiled XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookBankDutySuccessPopUpPage : BasePopupPage
    {
        public BookBankDutySuccessPopUpPage()
        {
            // Builds the controls declared in the paired XAML; named elements are null until this
            // runs.
            InitializeComponent();
        }
    }
}
