/*
 * Eight swap basket tabs, numbered zero to seven in declared order.
 */
namespace Loop.Core.Roster.Models.Swaps
{
    public enum SwapBasketTabType
    {
        Active,
        Accepted,
        Declined,
        Approved,
        Rejected,
        Removed,
        Outgoing,
        SentRequests
    }
}
