/*
 * Five leave types in LeaveTab's order; reordering either breaks their value match.
 */
namespace Loop.Core.Roster.Models.Leave
{
    public enum LeaveType
    {
        Annual,
        Study,
        Other,
        Sickness,
        Parenting
    }
}
