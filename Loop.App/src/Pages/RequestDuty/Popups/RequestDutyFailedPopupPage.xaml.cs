/*
 * Popup page whose content comes entirely from its compiled XAML, with no added behavior.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.RequestDuty.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RequestDutyFailedPopupPage : BasePopupPage
    {
        public RequestDutyFailedPopupPage()
        {
            // Builds the XAML-declared controls; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
