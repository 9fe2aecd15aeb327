/*
 * Code-behind for a popup page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Calendars.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NormPeriodBalancesPopupPage : BasePopupPage
    {
        public NormPeriodBalancesPopupPage()
        {
            // Builds the XAML-declared controls, so it must run before named elements are used.
            InitializeComponent();
        }
    }
}
