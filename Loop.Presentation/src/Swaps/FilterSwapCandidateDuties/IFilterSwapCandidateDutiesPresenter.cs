using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.FilterSwapCandidateDuties
{
    /// <summary>
    /// Presenter of the filter swap candidate duties screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IFilterSwapCandidateDutiesPresenter : IBasePresenter
    {
    }
}
