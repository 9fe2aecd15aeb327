/*
 * Code-behind for a confirmation popup whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.CallOuts.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditCallOutConfirmationPopupPage : BasePopupPage
    {
        public EditCallOutConfirmationPopupPage()
        {
            // Loads the XAML layout; elements declared in markup don't exist before this call.
            InitializeComponent();
        }
    }
}
