/*
 * View model for a warning popup that adds nothing to BasePopupViewModel and passes its popup
 * navigation and localization services straight to the base constructor.
 */
using Loop.App.Mvvm;
using Loop.Framework.Core.Navigation;

using Loop.Core.Abstractions;

namespace Loop.App.ViewModels.Pages.Popups
{
    public class PageSettingsWarningPopupViewModel : BasePopupViewModel
    {
        public PageSettingsWarningPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
