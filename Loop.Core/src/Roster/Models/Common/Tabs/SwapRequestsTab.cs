/*
 * Names three swap request tabs, numbered zero to two in order.
 */
namespace Loop.Core.Roster.Models.Common.Tabs
{
    public enum SwapRequestsTab
    {
        SentRequests,
        ReceivedRequests,
        Active
    }
}
