using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups
{
    /// <summary>
    /// Presenter of the error message popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IErrorMessagePopupPresenter : IBasePresenter
    {
    }
}
