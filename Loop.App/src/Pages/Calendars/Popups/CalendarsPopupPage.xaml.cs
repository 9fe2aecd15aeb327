/*
 * Code-behind for a popup page whose layout comes from XAML compiled at build time.
 */
namespace Loop.App.Pages.Calendars.Popups {
    using Loop.App.Pages;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalendarsPopupPage : BasePopupPage {
        public CalendarsPopupPage() {
            // Builds the controls declared in the paired XAML; without this call the popup is
            // empty.
            InitializeComponent();
        }
    }
}
