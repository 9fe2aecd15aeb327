using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.Popups
{
    /// <summary>
    /// View model of the posting weeks popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IPostingWeeksPopupViewModel : IBasePopupViewModel
    {
    }
}
