/*
 * Popup view model that adds no behaviour of its own. It only hands the popup navigation and
 * localization services to BasePopupViewModel, so everything it does comes from that base class.
 */
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;
using Loop.App.Mvvm;

namespace Loop.App.ViewModels.Home.Popups
{
    public class NotificationNavigationFailedPopupViewModel : BasePopupViewModel
    {
        public NotificationNavigationFailedPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {

        }
    }
}
