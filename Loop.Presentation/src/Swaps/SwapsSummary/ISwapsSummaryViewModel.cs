using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsSummary
{
    /// <summary>
    /// View model of the swaps summary screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISwapsSummaryViewModel : IBaseViewModel
    {
    }
}
