using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// Tells that a chat takes no replies, such as a survey chat.
    /// </summary>
    public class ChatNoReplyPopupViewModel : MessagePopupViewModel
    {
        public ChatNoReplyPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
