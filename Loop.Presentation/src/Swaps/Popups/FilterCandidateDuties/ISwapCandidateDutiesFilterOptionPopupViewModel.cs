using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.Popups.FilterCandidateDuties
{
    /// <summary>
    /// View model of the swap candidate duties filter option popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISwapCandidateDutiesFilterOptionPopupViewModel : IBasePopupViewModel
    {
    }
}
