using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Timesheets
{
    /// <summary>
    /// Presenter of the timesheets screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ITimesheetsPresenter : IBasePresenter
    {
    }
}
