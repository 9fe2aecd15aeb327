/*
 * Popup page whose content its compiled XAML declares; its constructor body just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Calendars.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddExternalCalendarPopupPage : BasePopupPage
    {
        public AddExternalCalendarPopupPage()
        {
            InitializeComponent();
        }
    }
}
