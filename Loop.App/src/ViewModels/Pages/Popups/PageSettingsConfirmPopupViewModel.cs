/*
 * View model for a confirmation popup. On confirm it closes the popup and passes back a flag
 * asking the caller to navigate back too. CanNavigate stays cleared while the close is awaited.
 */
using System.Threading.Tasks;

using Loop.App.Mvvm;
using Loop.App.Utilities;

using Loop.Core.Abstractions;
using Loop.Framework.Core.Navigation;

namespace Loop.App.ViewModels.Pages.Popups
{
    public class PageSettingsConfirmPopupViewModel : BasePopupViewModel
    {
        public PageSettingsConfirmPopupViewModel(IPopupNavigationService popupNavigationService,
            ILocalizationService localizationService)
            : base(popupNavigationService, localizationService)
        {
        }

        #region -- Overrides --

        protected override async Task ConfirmAsync(INavigationParameters navigationParameters)
        {
            CanNavigate = false;

            // The ShouldNavigateBack flag goes with the close to the page that opened this popup,
            // which decides whether to leave as well.
            var parameters = new NavigationParameters
            {
                { NavigationParameterKeys.ShouldNavigateBack, true }
            };

            await PopupNavigationService.GoBackAsync(parameters);

            CanNavigate = true;
        }

        #endregion
    }
}
