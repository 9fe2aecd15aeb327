using Loop.App.Mvvm;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication.Popups
{
    /// <summary>
    /// Tells that the verification email was sent again; it only closes.
    /// </summary>
    public class EmailVerificationSentPopupViewModel : BasePopupViewModel
    {
        public EmailVerificationSentPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }
    }
}
