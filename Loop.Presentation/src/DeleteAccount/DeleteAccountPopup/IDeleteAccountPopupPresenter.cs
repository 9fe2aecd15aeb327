using Loop.Presentation.Abstractions;

namespace Loop.Presentation.DeleteAccount.DeleteAccountPopup
{
    /// <summary>
    /// Presenter of the delete account popup screen; the view model calls the base state methods on it.
    /// </summary>
    public interface IDeleteAccountPopupPresenter : IBasePresenter
    {
    }
}
