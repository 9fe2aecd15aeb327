using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    /// <summary>
    /// Presenter of the success popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface ISuccessPopupPresenter : IBasePresenter
    {
    }
}
