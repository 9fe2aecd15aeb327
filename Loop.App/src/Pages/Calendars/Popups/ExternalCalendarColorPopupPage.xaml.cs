/*
 * Code-behind for a BasePopupPage whose layout comes from XAML compiled at build time; it adds no
 * logic of its own.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Calendars.Popups
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExternalCalendarColorPopupPage : BasePopupPage
    {
        public ExternalCalendarColorPopupPage()
        {
            // Builds the controls declared in XAML, so named elements are null until this call
            // runs.
            InitializeComponent();
        }
    }
}
