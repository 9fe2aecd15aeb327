/*
 * Names four roster services with fixed numeric values 0 to 3.
 */
namespace Loop.Core.Http.Clients.Roster
{
    public enum RosterServiceEnum
    {
        ReferenceData = 0,
        LoopRostering = 1,
        AllocateSolveZo = 2,
        AllocateSolveZoSearch = 3
    }
}
