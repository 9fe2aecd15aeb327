/*
 * Names two tabs, CallOuts as 0 and OnCallDuties as 1.
 */
namespace Loop.Core.Roster.Models.CallOuts
{
    public enum CallOutTab
    {
        CallOuts,
        OnCallDuties
    }
}
