/*
 * Defines a popup page derived from BasePopupPage whose content comes entirely from its compiled
 * XAML markup.
 */
using Loop.App.Pages.RecordAvailability.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RecordAvailability.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddAvailabilityFailedPopupPage : BasePopupPage
    {
        public AddAvailabilityFailedPopupPage()
        {
            // Builds the controls declared in the XAML, so they exist only after this call.
            InitializeComponent();
        }
    }
}
