/*
 * Code-behind for a popup page whose constructor only loads its XAML layout, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BookBlockSuccessPopupPage : BasePopupPage
    {
        public BookBlockSuccessPopupPage()
        {
            // Named elements from the XAML stay null until this call assigns them.
            InitializeComponent();
        }
    }
}
