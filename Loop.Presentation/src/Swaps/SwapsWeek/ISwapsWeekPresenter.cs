using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsWeek
{
    /// <summary>
    /// Presenter of the swaps week screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISwapsWeekPresenter : IBasePresenter
    {
    }
}
