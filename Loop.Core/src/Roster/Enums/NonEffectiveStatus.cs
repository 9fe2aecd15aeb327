/*
 * None is 500 and Requested restarts at 0, so an uninitialised value is Requested, not None;
 * Cancelled is 2.
 */
namespace Loop.Core.Roster.Enums
{
    public enum NonEffectiveStatus
    {
        None = 500,
        Requested = 0,
        Approved,
        Cancelled
    }
}
