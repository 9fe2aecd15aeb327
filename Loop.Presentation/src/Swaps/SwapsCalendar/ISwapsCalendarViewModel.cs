using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsCalendar
{
    /// <summary>
    /// View model of the swaps calendar screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISwapsCalendarViewModel : IBaseViewModel
    {
    }
}
