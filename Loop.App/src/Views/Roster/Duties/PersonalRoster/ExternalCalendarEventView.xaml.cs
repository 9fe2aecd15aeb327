/*
 * Code-behind for a Xamarin.Forms view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ExternalCalendarEventView : ContentView
    {
        public ExternalCalendarEventView()
        {
            // Builds the XAML-declared elements; they do not exist until this call.
            InitializeComponent();
        }
    }
}
