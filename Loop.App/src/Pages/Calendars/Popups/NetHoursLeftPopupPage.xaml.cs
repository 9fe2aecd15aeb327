/*
 * Code-behind for a XAML popup page, compiled at build time, adding only construction to
 * BasePopupPage.
 */
using Loop.Core.Roster.Models.Calendar;
using Loop.Presentation.Calendars.Popups.NetHoursLeftPopup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Calendars.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NetHoursLeftPopupPage : BasePopupPage
    {
        public NetHoursLeftPopupPage()
        {
            // Builds the XAML-declared controls; code touching them must run after this call.
            InitializeComponent();
        }
    }
}
