/*
 * Shows a chat warning with the Title and Message its opener passes, which the
 * MessagePopupViewModel base reads on navigation.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// A warning in a chat.
    /// </summary>
    public class ChatWarningPopupViewModel : MessagePopupViewModel
    {
        public ChatWarningPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
