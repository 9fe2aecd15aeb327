using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapRequests
{
    /// <summary>
    /// View model of the swap requests screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISwapRequestsViewModel : IBaseViewModel
    {
    }
}
