/*
 * Delete account popup navigator that goes back reporting whether deletion may proceed, along with
 * a message.
 */
using System.Threading.Tasks;
using Loop.Presentation.Abstractions;

namespace Loop.Presentation.DeleteAccount.DeleteAccountPopup
{
    public interface IDeleteAccountPopupNavigator : IBasePopupNavigator
    {
        Task NavigateBack(bool canDelete, string message);
    }
}
