using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsSummary
{
    /// <summary>
    /// Presenter of the swaps summary screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISwapsSummaryPresenter : IBasePresenter
    {
    }
}
