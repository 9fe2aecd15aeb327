namespace Loop.Core.Roster.Models.Leave
{
    public class OtherStaffLeaveSummary
    {
    }
}
