/*
 * Xamarin.Forms page with compiled XAML whose code-behind only loads its layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.AccountAssociation
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssociateAccountsSuccessPage : BaseContentPage
    {
        public AssociateAccountsSuccessPage()
        {
            // Creates the XAML-declared controls, which stay unset until this runs.
            InitializeComponent();
        }
    }
}
