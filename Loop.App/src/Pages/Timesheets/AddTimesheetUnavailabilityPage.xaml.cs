/*
 * XAML-compiled page whose constructor only builds the controls declared in its markup.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddTimesheetUnavailabilityPage : BaseContentPage
    {
        public AddTimesheetUnavailabilityPage()
        {
            // Generated from the XAML; without this call the page's declared controls never exist.
            this.InitializeComponent();
        }
    }
}
