/*
 * Picks which of four data templates displays a DutyResourceModel from its supervision flags, as a
 * Xamarin.Forms DataTemplateSelector.
 */
using Loop.Core.Roster.Models.Duties;
using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
	public class AssignedStaffSelector : DataTemplateSelector
	{
		public DataTemplate AssignedStaffSupervisedDataTemplate { get; set; }
		public DataTemplate AssignedStaffSupervisorDataTemplate { get; set; }
		public DataTemplate AssignedStaffSupervisingDataTemplate { get; set; }
		public DataTemplate AssignedStaffMemberDataTemplate { get; set; }
		
		protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
		{
			// The cast throws if the item is not a DutyResourceModel, and a null item fails on the
			// next line.
			var viewModel = (DutyResourceModel)item;
			// Flags are tested in order and the first true one wins, so a model with both
			// IsSupervisorOrSupervised and IsSupervising set gets the supervised template.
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
