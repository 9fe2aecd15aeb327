/*
 * Backs the popup that asks whether to leave the registration.
 */
using System.Threading.Tasks;
using Loop.App.Mvvm;
using Loop.App.Utilities;
using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Authentication.Popups
{
    /// <summary>
    /// Asks before leaving the registration; Exit hands the confirmation to the page below.
    /// </summary>
    public class RegistrationProcessExitPopupViewModel : BasePopupViewModel
    {
        public RegistrationProcessExitPopupViewModel(IPopupNavigationService popupNavigationService, ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        /// <summary>
        /// Closes the popup with Confirmed set to true. The page that opened it reads that flag
        /// when it is navigated back to, so a close without this parameter leads to no sign-out
        /// there.
        /// </summary>
        protected override Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            return CloseAsync(new NavigationParameters { { NavigationParameterKeys.Confirmed, true } });
        }
    }
}
