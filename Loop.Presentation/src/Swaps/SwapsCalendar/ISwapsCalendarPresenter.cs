using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsCalendar
{
    /// <summary>
    /// Presenter of the swaps calendar screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISwapsCalendarPresenter : IBasePresenter
    {
    }
}
