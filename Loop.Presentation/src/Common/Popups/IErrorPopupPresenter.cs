using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    /// <summary>
    /// Presenter of the error popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IErrorPopupPresenter : IBasePresenter
    {
    }
}
