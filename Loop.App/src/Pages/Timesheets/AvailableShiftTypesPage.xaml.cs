/*
 * A BaseContentPage subclass whose constructor only builds the view from its build-time compiled
 * XAML.
 */
using Xamarin.Forms.Xaml;

namespace Loop.App.Pages.Timesheets
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AvailableShiftTypesPage : BaseContentPage
    {
        public AvailableShiftTypesPage()
        {
            InitializeComponent();
        }
    }
}
