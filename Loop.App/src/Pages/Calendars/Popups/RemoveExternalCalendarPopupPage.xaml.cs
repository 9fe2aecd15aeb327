/*
 * Backs a popup page whose content comes entirely from its XAML markup, compiled at build time.
 */
using Loop.Presentation.Calendars.Popups;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Calendars.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RemoveExternalCalendarPopupPage : BasePopupPage
    {
        public RemoveExternalCalendarPopupPage()
        {
            // Builds the controls declared in XAML, so it must run before any of them are used.
            InitializeComponent();
        }
    }
}
