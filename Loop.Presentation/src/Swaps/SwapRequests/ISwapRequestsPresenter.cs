using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapRequests
{
    /// <summary>
    /// Presenter of the swap requests screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISwapRequestsPresenter : IBasePresenter
    {
    }
}
