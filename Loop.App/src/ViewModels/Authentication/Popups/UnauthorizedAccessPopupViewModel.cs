using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication.Popups
{
    /// <summary>
    /// Tells that the session expired and the user must sign in again; it only closes.
    /// </summary>
    public class UnauthorizedAccessPopupViewModel : BasePopupViewModel
    {
        public UnauthorizedAccessPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
