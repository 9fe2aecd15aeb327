using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SentSwapRequestDetails
{
    /// <summary>
    /// Presenter of the sent swap request details screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISentSwapRequestDetailsPresenter : IBasePresenter
    {
    }
}
