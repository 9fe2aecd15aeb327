using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups.ConfirmationPopup
{
    /// <summary>
    /// View model of the confirmation popup screen, as its presenter and navigator see it.
    /// </summary>
    public interface IConfirmationPopupViewModel : IBasePopupViewModel
    {
    }
}
