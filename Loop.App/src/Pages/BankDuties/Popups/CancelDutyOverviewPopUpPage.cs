/*
 * Code-behind for a popup page whose layout is XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.BankDuties.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CancelDutyOverviewPopUpPage : BasePopupPage
    {
        public CancelDutyOverviewPopUpPage()
        {
            // Builds the XAML-declared controls; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
