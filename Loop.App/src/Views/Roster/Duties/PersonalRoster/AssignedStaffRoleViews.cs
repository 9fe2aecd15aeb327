using Xamarin.Forms;

namespace Loop.App.Views.Roster.Duties.PersonalRoster
{
    /// <summary>
    /// The staff rows of a duty by role (see AssignedStaffSelector): a supervisor heads its group,
    /// the members it supervises and those supervising stand indented below it.
    /// </summary>
    public class AssignedStaffSupervisorView : AssignedStaffMemberView
    {
    }

    public class AssignedStaffSupervisedView : AssignedStaffMemberView
    {
        public AssignedStaffSupervisedView()
        {
            Margin = new Thickness(20, 0, 0, 0);
        }
    }

    public class AssignedStaffSupervisingView : AssignedStaffMemberView
    {
        public AssignedStaffSupervisingView()
        {
            Margin = new Thickness(20, 0, 0, 0);
        }
    }
}
