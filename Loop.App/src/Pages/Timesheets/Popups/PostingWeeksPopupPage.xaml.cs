/*
 * Code-behind for a popup page built on BasePopupPage, whose XAML is compiled ahead of time; the
 * constructor only loads that markup.
 */
using Loop.App.Styling;
using Loop.Core.Roster.Dto.EmployeeAccess.Timesheets;
using Loop.Presentation.Timesheets.Popups;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PostingWeeksPopupPage : BasePopupPage
    {
        public PostingWeeksPopupPage()
        {
            // This builds the elements declared in the XAML, so it must run before any of them are
            // accessed.
            InitializeComponent();
        }
    }
}
