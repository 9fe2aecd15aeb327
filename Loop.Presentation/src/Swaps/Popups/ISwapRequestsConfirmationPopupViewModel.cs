using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.Popups
{
    /// <summary>
    /// View model of the swap requests confirmation popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISwapRequestsConfirmationPopupViewModel : IBasePopupViewModel
    {
    }
}
