using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.Popups
{
    /// <summary>
    /// Presenter of the timesheets action popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ITimesheetsActionPopupPresenter : IBasePresenter
    {
    }
}
