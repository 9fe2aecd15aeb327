using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.ReceivedSwapRequestDetails
{
    /// <summary>
    /// Presenter of the received swap request details screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IReceivedSwapRequestDetailsPresenter : IBasePresenter
    {
    }
}
