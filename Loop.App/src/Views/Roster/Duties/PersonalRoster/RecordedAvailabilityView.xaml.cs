using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    /// <summary>
    /// The card of an availability or unavailability the person recorded.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecordedAvailabilityView : ContentView
    {
        public RecordedAvailabilityView()
        {
            InitializeComponent();
        }
    }
}
