/*
 * A popup page whose only code is a constructor that loads its build-time compiled XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Roster.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddTimesheetDutyPopupPage : BasePopupPage
    {
        public AddTimesheetDutyPopupPage()
        {
            InitializeComponent();
        }
    }
}
