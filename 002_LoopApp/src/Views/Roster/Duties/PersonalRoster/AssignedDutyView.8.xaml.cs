using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssignedDutyView : ContentView
	{
		#region Visual Extension Points
		#endregion            
	}
}
