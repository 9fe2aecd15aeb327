/*
 * Five leave tabs in the same order as LeaveType, so matching members share values.
 */
namespace Loop.Core.Roster.Models.Leave
{
    public enum LeaveTab
    {
        Annual,
        Study,
        Other,
        Sickness,
        Parenting
    }
}
