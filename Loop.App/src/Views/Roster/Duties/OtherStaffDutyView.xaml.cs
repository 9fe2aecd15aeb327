using Loop.App.Views.Roster.Duties.PersonalRoster;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OtherStaffDutyView : ContentView
    {
        public OtherStaffDutyView()
        {
            // Loads the compiled XAML; the expander binds to the enclosing page's commands.
            InitializeComponent();

            // The staff of the duty stand by name in its header, and with their details when the
            // duty is opened (work time, rest time, staff).
            BindableLayout.SetItemTemplate(AssignedStaffStrip, LoadDataTemplate());
            DutyExpander.ContentTemplate = new DataTemplate(() => new ExpandedContentTemplate { root = this, parentValues = new object[] { DutyExpander, this } }.LoadDataTemplate());
        }

        private sealed partial class ExpandedContentTemplate
        {
            internal OtherStaffDutyView root;
            internal object[] parentValues;
        }

        private sealed class AssignedStaffMemberTemplate
        {
            internal OtherStaffDutyView root;
            internal object[] parentValues;

            internal object LoadDataTemplate() => new AssignedStaffMemberView();
        }
    }
}
