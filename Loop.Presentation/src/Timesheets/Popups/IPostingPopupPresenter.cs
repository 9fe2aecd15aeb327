using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.Popups
{
    /// <summary>
    /// Presenter of the posting popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IPostingPopupPresenter : IBasePresenter
    {
    }
}
