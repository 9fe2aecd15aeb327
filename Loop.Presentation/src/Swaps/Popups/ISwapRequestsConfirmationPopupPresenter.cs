using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.Popups
{
    /// <summary>
    /// Presenter of the swap requests confirmation popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISwapRequestsConfirmationPopupPresenter : IBasePresenter
    {
    }
}
