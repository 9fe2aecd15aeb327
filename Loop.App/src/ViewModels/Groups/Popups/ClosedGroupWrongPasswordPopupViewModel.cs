/*
 * Adds no members of its own; it passes the popup navigation and localization services to
 * BasePopupViewModel and uses its behaviour unchanged.
 */
using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Groups.Popups
{
    public class ClosedGroupWrongPasswordPopupViewModel : BasePopupViewModel
    {

        public ClosedGroupWrongPasswordPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService) : base(popupNavigationService, localizationService)
        {
        }

    }
}
