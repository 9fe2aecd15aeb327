/*
 * Code-behind for a XAML-compiled content view whose constructor only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AssignedStaffMemberView : ContentView
    {
        public AssignedStaffMemberView()
        {
            // Builds the child controls from the XAML; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
