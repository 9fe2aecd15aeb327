using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsWeek
{
    /// <summary>
    /// View model of the swaps week screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISwapsWeekViewModel : IBaseViewModel
    {
    }
}
