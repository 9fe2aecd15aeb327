using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups.ConfirmationPopup
{
    /// <summary>
    /// Presenter of the confirmation popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IConfirmationPopupPresenter : IBasePresenter
    {
    }
}
