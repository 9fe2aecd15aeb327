/*
 * Code-behind for a popup page whose only added logic is loading its compiled XAML layout when
 * constructed.
 */
using Loop.App.Animations;
using Loop.App.Styling;
using Loop.Presentation.Timesheets.EditTimesheetDuty.Allowance.AddAllowancePopup.Rates.AllowanceRatesPopup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups.Rates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AllowanceRatesPopupPage : BasePopupPage
    {
        public AllowanceRatesPopupPage()
        {
            // Builds the markup's elements, so any named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
