/*
 * Code-behind for a popup page derived from BasePopupPage, with its XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups.Rates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OvertimeRatesPopupPage : BasePopupPage
    {
        public OvertimeRatesPopupPage()
        {
            // Builds the controls declared in the paired XAML, so they exist before anything uses
            // them.
            InitializeComponent();
        }
    }
}
