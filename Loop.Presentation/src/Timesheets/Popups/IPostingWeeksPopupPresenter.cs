using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets.Popups
{
    /// <summary>
    /// Presenter of the posting weeks popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IPostingWeeksPopupPresenter : IBasePresenter
    {
    }
}
