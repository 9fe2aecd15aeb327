/*
 * A page whose only code is a constructor that loads its layout from XAML compiled at build time.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.EditTimesheetDuty.Overtime.AddOvertime
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddOvertimePage : BaseContentPage
    {
        public AddOvertimePage()
        {
            InitializeComponent();
        }
    }
}
