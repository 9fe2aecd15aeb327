using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.FilterSwapCandidateDuties
{
    /// <summary>
    /// View model of the filter swap candidate duties screen, as its presenter and navigator see it.
    /// </summary>
    public interface IFilterSwapCandidateDutiesViewModel : IBaseViewModel
    {
    }
}
