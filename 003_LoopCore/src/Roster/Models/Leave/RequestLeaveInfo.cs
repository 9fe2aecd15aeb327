namespace Loop.Core.Roster.Models.Leave
{
    public class RequestLeaveInfo
    {
    }

    public class LeaveReasonModel
    {
    }

    public class OtherLeaveTypeModel
    {
    }

    public class LeaveGroupedAffectedDuties
    {
    }
}
