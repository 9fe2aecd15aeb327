using Loop.Presentation.Abstractions;

namespace Loop.Presentation.DeleteAccount.DeleteAccountPopup
{
    /// <summary>
    /// View model of the delete account popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IDeleteAccountPopupViewModel : IBasePopupViewModel
    {
    }
}
