/*
 * Code-behind for a page whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.DeleteAccount
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteAccountPopupPage : BasePopupPage
    {

        public DeleteAccountPopupPage()
        {
            // Loads the XAML-declared controls; without this call the page shows none of them.
            InitializeComponent();
        }
    }
}
