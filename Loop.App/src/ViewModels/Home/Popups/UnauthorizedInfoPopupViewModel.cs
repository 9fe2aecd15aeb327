/*
 * Popup view model with no members beyond its constructor, which passes both services to
 * BasePopupViewModel, so all its behaviour comes from that base class.
 */
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Home.Popups
{
    public class UnauthorizedInfoPopupViewModel : BasePopupViewModel
    {
        public UnauthorizedInfoPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {

        }
    }
}
