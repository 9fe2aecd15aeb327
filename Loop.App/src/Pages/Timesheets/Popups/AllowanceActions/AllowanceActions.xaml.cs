/*
 * Code-behind for a BasePopupPage whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups.AllowanceActions
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllowanceActions : BasePopupPage
    {
        public AllowanceActions()
        {
            // Loads the controls declared in the XAML into this page.
            InitializeComponent();
        }
    }
}
