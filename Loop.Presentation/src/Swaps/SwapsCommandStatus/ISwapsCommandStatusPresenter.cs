using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsCommandStatus
{
    /// <summary>
    /// Presenter of the swaps command status screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISwapsCommandStatusPresenter : IBasePresenter
    {
    }
}
