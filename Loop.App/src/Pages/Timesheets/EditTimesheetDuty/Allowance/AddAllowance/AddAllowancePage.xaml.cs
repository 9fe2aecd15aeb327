/*
 * A content page with no code of its own; the constructor loads its layout from XAML that is
 * compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.EditTimesheetDuty.Allowance.AddAllowance
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddAllowancePage : BaseContentPage
    {
        public AddAllowancePage()
        {
            InitializeComponent();
        }
    }
}
