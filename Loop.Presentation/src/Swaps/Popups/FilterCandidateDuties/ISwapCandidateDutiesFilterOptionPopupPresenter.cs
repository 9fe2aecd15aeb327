using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.Popups.FilterCandidateDuties
{
    /// <summary>
    /// Presenter of the swap candidate duties filter option popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISwapCandidateDutiesFilterOptionPopupPresenter : IBasePresenter
    {
    }
}
