/*
 * Code-behind for a popup page derived from BasePopupPage, its layout defined in XAML compiled at
 * build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActionCancelConfirmationPopupPage : BasePopupPage
    {
        public ActionCancelConfirmationPopupPage():base()
        {
            // Builds the XAML-defined elements, which runs after the base constructor has
            // finished.
            InitializeComponent();
        }
    }
}
