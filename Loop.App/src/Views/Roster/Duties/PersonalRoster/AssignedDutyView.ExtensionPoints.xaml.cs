using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
	public partial class AssignedDutyView : ContentView
	{
		#region Visual Extension Points
		#endregion            
	}
}
