using FFImageLoading.Forms;
using Loop.App.Controls;
using Loop.App.ViewModels.Duties.PersonalRoster;
using Loop.App.ViewModels.Users;
using Loop.Core.Roster.Models.Duties;
using Loop.Core.Roster.Models.Users;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AssignedStaffMemberView : ContentView
	{
		public AssignedStaffMemberView()
		{
			InitializeComponent();
		}
	}

	public class AssignedStaffSelector : DataTemplateSelector
	{
		public DataTemplate AssignedStaffSupervisedDataTemplate { get; set; }
		public DataTemplate AssignedStaffSupervisorDataTemplate { get; set; }
		public DataTemplate AssignedStaffSupervisingDataTemplate { get; set; }
		public DataTemplate AssignedStaffMemberDataTemplate { get; set; }
		
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			// The item must be a DutyResourceModel: any other type throws InvalidCastException,
			// and a null item fails.
			var viewModel = (DutyResourceModel)item;
			// The checks run in priority order. Supervisor beats supervised, which beats
			// supervising, so a supervisor always gets the supervisor template even when
			// IsSupervisorOrSupervised is true.
			if (viewModel.IsSupervisor)
				return AssignedStaffSupervisorDataTemplate;
			else if ((viewModel.IsSupervisor == false) && (viewModel.IsSupervisorOrSupervised))
				return AssignedStaffSupervisedDataTemplate;
			else if ((viewModel.IsSupervisor == false) && (viewModel.IsSupervisorOrSupervised == false) && (viewModel.IsSupervising))
				return AssignedStaffSupervisingDataTemplate;
			else
				return AssignedStaffMemberDataTemplate;
		}
	}
}
