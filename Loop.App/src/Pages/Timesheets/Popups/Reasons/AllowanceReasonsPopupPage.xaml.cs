/*
 * Popup page whose layout comes entirely from its XAML, which is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups.Reasons
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllowanceReasonsPopupPage : BasePopupPage
    {
        public AllowanceReasonsPopupPage()
        {
            // Creates the controls declared in the XAML; they are unavailable until this runs.
            InitializeComponent();
        }
    }
}
