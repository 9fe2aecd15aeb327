using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    /// <summary>
    /// Tells that the user's organisation does not let them do this; all its behaviour comes
    /// from BasePopupViewModel.
    /// </summary>
    public class PermissionRequiredPopupViewModel : BasePopupViewModel
    {
        public PermissionRequiredPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
