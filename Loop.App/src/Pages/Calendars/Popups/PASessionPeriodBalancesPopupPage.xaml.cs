/*
 * Code-behind for a popup page whose layout is built from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Calendars.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PASessionPeriodBalancesPopupPage : BasePopupPage
    {
        public PASessionPeriodBalancesPopupPage()
        {
            // Builds the XAML-declared controls; generated fields referring to them stay null
            // until this runs.
            InitializeComponent();
        }
    }
}
