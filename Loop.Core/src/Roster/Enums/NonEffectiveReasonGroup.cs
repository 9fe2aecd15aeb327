/*
 * None is pinned at 500 and counting restarts at AnnualLeave = 0, so
 * default(NonEffectiveReasonGroup) is AnnualLeave, not None; NSWStatewideRostering ends at 8.
 */
namespace Loop.Core.Roster.Enums
{
    public enum NonEffectiveReasonGroup
    {
        None = 500,
        AnnualLeave = 0,
        Sickness,
        StudyLeave,
        Parenting,
        WorkingDay,
        OtherLeave,
        Unknown,
        CloudStaffUnavailability,
        NSWStatewideRostering
    }
}
