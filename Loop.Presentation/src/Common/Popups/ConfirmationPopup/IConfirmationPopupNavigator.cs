using Loop.Presentation.Abstractions;

namespace Loop.Presentation.Common.Popups.ConfirmationPopup
{
    /// <summary>
    /// Navigator of the confirmation popup screen; the view model only goes back through it.
    /// </summary>
    public interface IConfirmationPopupNavigator : IBasePopupNavigator
    {
    }
}
