/*
 * Declares a view-side action that scrolls the swap requests list to a given basket.
 */
using Loop.Core.Roster.Models.Swaps;

namespace Loop.Presentation.Swaps.SwapRequests.Abstractions
{
    public interface ISwapRequestsScrollActions
    {
        void ScrollToItem(Basket basket);
    }
}
