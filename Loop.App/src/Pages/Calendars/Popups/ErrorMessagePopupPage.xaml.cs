/*
 * Popup page whose content its compiled XAML declares; the constructor just calls
 * InitializeComponent.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Calendars.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorMessagePopupPage : BasePopupPage
    {
        public ErrorMessagePopupPage()
        {
            InitializeComponent();
        }
    }
}
