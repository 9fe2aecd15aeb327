using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Swaps.SwapsCommandStatus
{
    /// <summary>
    /// View model of the swaps command status screen, as its presenter and navigator see it.
    /// </summary>
    public interface ISwapsCommandStatusViewModel : IBaseViewModel
    {
    }
}
