/*
 * Code-behind for a XAML page with build-time compiled markup, loaded when the page is
 * constructed.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.AccountAssociation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssociateAccountsPage : BaseContentPage
    {
        public AssociateAccountsPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
