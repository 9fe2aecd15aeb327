using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.Popups
{
    /// <summary>
    /// View model of the timesheets action popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface ITimesheetsActionPopupViewModel : IBasePopupViewModel
    {
    }
}
