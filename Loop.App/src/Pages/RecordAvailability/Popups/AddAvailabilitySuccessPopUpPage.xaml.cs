/*
 * Popup page code-behind that only loads its XAML layout, which is compiled at build time, on top
 * of BasePopupPage.
 */
using Loop.App.ViewModels.RecordAvailability.Popups;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RecordAvailability.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddAvailabilitySuccessPopupPage : BasePopupPage
    {
        public AddAvailabilitySuccessPopupPage()
        {
            // Builds the controls declared in the XAML; fields for named elements stay null until
            // this runs.
            InitializeComponent();
        }
    }
}
