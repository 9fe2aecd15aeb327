/*
 * Code-behind for a popup page built from build-time-compiled XAML, deriving from BasePopupPage.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RecordAvailability.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DeleteAvailabilityPopupPage : BasePopupPage
    {
        public DeleteAvailabilityPopupPage()
        {
            // Builds the XAML-declared elements; they stay null until this runs.
            InitializeComponent();
        }
    }
}
