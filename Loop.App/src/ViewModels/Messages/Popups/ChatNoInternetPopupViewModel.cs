using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Messages.Popups
{
    /// <summary>
    /// Tells that a message can't be sent without a connection; closing is all it does.
    /// </summary>
    public class ChatNoInternetPopupViewModel : BasePopupViewModel
    {
        public ChatNoInternetPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
